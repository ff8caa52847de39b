/*
 * Localizes the game diary headings (title, year, season, serial number, month and message) from
 * the frm_gamediary form whenever the component is enabled, using PostJSON.thisObject's font.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;

public class LanguageGameDiaryPanel : MonoBehaviour {
    public Text lbl_gamediary,lbl_year, lbl_season, lbl_sno, lbl_month, lbl_message;

    void OnEnable()
    {
        changeTextAndLanguage();
    }

    /// <summary>
    /// Every field is checked for null first, so the same component can sit on a diary view that
    /// shows only some of these headings. Absent headings are skipped without error, and the rest
    /// are still translated.
    /// </summary>
    public void changeTextAndLanguage()
    {
        if (lbl_gamediary != null)
        {
            lbl_gamediary.font = PostJSON.thisObject.font;
            lbl_gamediary.text = PostJSON.thisObject.getText("frm_gamediary", "labels", "lbl_gamediary");
        }
        if (lbl_year != null)
        {
            lbl_year.font = PostJSON.thisObject.font;
            lbl_year.text = PostJSON.thisObject.getText("frm_gamediary", "labels", "lbl_year");
        }
        if (lbl_season != null)
        {
            lbl_season.font = PostJSON.thisObject.font;
            lbl_season.text = PostJSON.thisObject.getText("frm_gamediary", "labels", "lbl_season");
        }
        if (lbl_sno != null)
        {
            lbl_sno.font = PostJSON.thisObject.font;
            lbl_sno.text = PostJSON.thisObject.getText("frm_gamediary", "labels", "lbl_sno");
        }
        if (lbl_month != null)
        {
            lbl_month.font = PostJSON.thisObject.font;
            lbl_month.text = PostJSON.thisObject.getText("frm_gamediary", "labels", "lbl_month");
        }
        if (lbl_message != null)
        {
            lbl_message.font = PostJSON.thisObject.font;
            lbl_message.text = PostJSON.thisObject.getText("frm_gamediary", "labels", "lbl_message");
        }


    }

}
