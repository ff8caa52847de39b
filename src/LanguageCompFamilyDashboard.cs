/*
 * Fills the five family-member table headings with labels from the frm_completefamilydtls form,
 * using PostJSON.thisObject's font, whenever the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;

public class LanguageCompFamilyDashboard : MonoBehaviour {
    public Text lbl_memname,lbl_age, lbl_gender, lbl_relation, lbl_education;

    void OnEnable()
    {
        changeTextAndLanguage();
    }

    /// <summary>
    /// Public so it can be rerun after a language change while the table is visible. Every field
    /// must be assigned, or the call throws partway through.
    /// </summary>
    public void changeTextAndLanguage()
    {
        lbl_memname.font = PostJSON.thisObject.font;
        lbl_memname.text = PostJSON.thisObject.getText("frm_completefamilydtls", "labels", "lbl_memname");
        lbl_age.font = PostJSON.thisObject.font;
        lbl_age.text = PostJSON.thisObject.getText("frm_completefamilydtls", "labels", "lbl_age");
        lbl_gender.font = PostJSON.thisObject.font;
        lbl_gender.text = PostJSON.thisObject.getText("frm_completefamilydtls", "labels", "lbl_gender");
        lbl_relation.font = PostJSON.thisObject.font;
        lbl_relation.text = PostJSON.thisObject.getText("frm_completefamilydtls", "labels", "lbl_relation");
        lbl_education.font = PostJSON.thisObject.font;
        lbl_education.text = PostJSON.thisObject.getText("frm_completefamilydtls", "labels", "lbl_education");
    }

}
