/*
 * Localizes the captions of the insurance claim panel each time it is enabled. Each Text gets
 * PostJSON.thisObject's current font and the string getText returns, mostly from the frm_claim
 * form, so reopening the panel after a language switch shows the new language.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;

public class LanguageClaimPanel : MonoBehaviour {
    public Text lbl_claimins, lbl_year,lbl_season, lbl_plot,lbl_crop, lbl_suminsured, lbl_premium, lbl_claimamt;
    public Text btn_ok, lbl_tagno;

    /// <summary>
    /// Runs on every activation, so the captions follow the latest language rather than the one
    /// active on first load.
    /// </summary>
    void OnEnable()
    {
        changeTextAndLanguage();
    }

    /// <summary>
    /// No field is null-checked, so all ten Text references must be assigned in the Inspector.
    /// </summary>
    public void changeTextAndLanguage()
    {
        lbl_claimins.font = PostJSON.thisObject.font;
        lbl_claimins.text = PostJSON.thisObject.getText("frm_claim", "labels", "lbl_claimins");
        lbl_year.font = PostJSON.thisObject.font;
        lbl_year.text = PostJSON.thisObject.getText("frm_claim", "labels", "lbl_year");
        lbl_season.font = PostJSON.thisObject.font;
        lbl_season.text = PostJSON.thisObject.getText("frm_claim", "labels", "lbl_season");
        lbl_plot.font = PostJSON.thisObject.font;
        lbl_plot.text = PostJSON.thisObject.getText("frm_claim", "labels", "lbl_plot");
        lbl_crop.font = PostJSON.thisObject.font;
        lbl_crop.text = PostJSON.thisObject.getText("frm_claim", "labels", "lbl_crop");
        lbl_suminsured.font = PostJSON.thisObject.font;
        lbl_suminsured.text = PostJSON.thisObject.getText("frm_claim", "labels", "lbl_suminsured");
        lbl_premium.font = PostJSON.thisObject.font;
        lbl_premium.text = PostJSON.thisObject.getText("frm_claim", "labels", "lbl_premium");
        lbl_claimamt.font = PostJSON.thisObject.font;
        lbl_claimamt.text = PostJSON.thisObject.getText("frm_claim", "labels", "lbl_claimamt");
        // The tag number caption is read from the frm_cropinsurance form's lbl_tag key instead of
        // frm_claim, so it changes with that form's text.
        lbl_tagno.font = PostJSON.thisObject.font;
        lbl_tagno.text = PostJSON.thisObject.getText("frm_cropinsurance", "labels", "lbl_tag");
        btn_ok.font = PostJSON.thisObject.font;
        btn_ok.text = PostJSON.thisObject.getText("frm_claim", "buttons", "btn_ok");
    }
}
