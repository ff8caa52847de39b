/*
 * Captions the insurance dashboard's seven column labels. Each time the component is enabled,
 * every label takes PostJSON.thisObject's font and the getText result for form "frm_insurance",
 * section "labels" and the field's own name.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageInsuranceDashboard : MonoBehaviour
{
    /// <summary>
    /// Inspector references. An unassigned one makes the method throw at that label and skip the
    /// rest.
    /// </summary>
    public Text lbl_plot, lbl_area, lbl_crop, lbl_premium, lbl_suminsured, lbl_damage, lbl_insuranceclaim;

    /// <summary>
    /// OnEnable runs on every activation, so reopening the dashboard picks up the current shared
    /// font and text.
    /// </summary>
    void OnEnable()
    {
        changeTextAndLanguage();
    }

    public void changeTextAndLanguage()
    {
        lbl_plot.font = PostJSON.thisObject.font;
        lbl_plot.text= PostJSON.thisObject.getText("frm_insurance", "labels", "lbl_plot");

        lbl_area.font = PostJSON.thisObject.font;
        lbl_area.text= PostJSON.thisObject.getText("frm_insurance", "labels", "lbl_area");

        lbl_crop.font = PostJSON.thisObject.font;
        lbl_crop.text = PostJSON.thisObject.getText("frm_insurance", "labels", "lbl_crop");

        lbl_premium.font = PostJSON.thisObject.font;
        lbl_premium.text= PostJSON.thisObject.getText("frm_insurance", "labels", "lbl_premium");

        lbl_suminsured.font = PostJSON.thisObject.font;
        lbl_suminsured.text = PostJSON.thisObject.getText("frm_insurance", "labels", "lbl_suminsured");

        lbl_damage.font = PostJSON.thisObject.font;
        lbl_damage.text= PostJSON.thisObject.getText("frm_insurance", "labels", "lbl_damage");

        lbl_insuranceclaim.font = PostJSON.thisObject.font;
        lbl_insuranceclaim.text= PostJSON.thisObject.getText("frm_insurance", "labels", "lbl_insuranceclaim");
    }
}
