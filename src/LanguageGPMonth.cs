/*
 * Localizes the good-practice activity labels (procure, feed, medication, vaccination, cleaning)
 * from the frm_goodpractices form each time the component is enabled. Each field is a container
 * Transform whose first child carries the Text. That Text receives PostJSON.thisObject's font and
 * its translated string.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;

public class LanguageGPMonth : MonoBehaviour {
    public Transform lbl_procure, lbl_feed, lbl_medication, lbl_vaccination, lbl_cleaning;

    void OnEnable()
    {
        changeTextAndLanguage();
    }

    /// <summary>
    /// Null fields are skipped, so a view can include only some practices. Each assigned Transform
    /// must have a child at index 0 with a Text component, or the lookup throws.
    /// </summary>
    public void changeTextAndLanguage()
    {
        if (lbl_procure != null)
        {
            lbl_procure.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.font;
            lbl_procure.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.getText("frm_goodpractices", "labels", "lbl_procure");
        }
        if (lbl_feed != null)
        {
            lbl_feed.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.font;
            lbl_feed.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.getText("frm_goodpractices", "labels", "lbl_feed");
        }
        if (lbl_medication != null)
        {
            lbl_medication.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.font;
            lbl_medication.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.getText("frm_goodpractices", "labels", "lbl_medication");
        }
        if (lbl_vaccination != null)
        {
            lbl_vaccination.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.font;
            lbl_vaccination.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.getText("frm_goodpractices", "labels", "lbl_vaccination");
        }
        if (lbl_cleaning != null)
        {
            lbl_cleaning.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.font;
            lbl_cleaning.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.getText("frm_goodpractices", "labels", "lbl_cleaning");
        }
    }
}
