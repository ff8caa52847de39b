/*
 * Captions the loan detail dashboard's five labels each time the component is enabled. Each label
 * gets PostJSON.thisObject's font and the getText result for form "frm_loandetail", section
 * "labels" and the field's name as key.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageLoanDashboard : MonoBehaviour
{
    public Text lbl_sourceofloan, lbl_loanamount, lbl_interest, lbl_repayment, lbl_osamt;
    /// <summary>
    /// Unity calls this on each activation. An unassigned label throws here and leaves the later
    /// ones unset.
    /// </summary>
    void OnEnable()
    {
        changeTextAndLanguage();
    }

    public void changeTextAndLanguage()
    {
        lbl_sourceofloan.font = PostJSON.thisObject.font;
        lbl_sourceofloan.text = PostJSON.thisObject.getText("frm_loandetail", "labels", "lbl_sourceofloan");

        lbl_loanamount.font = PostJSON.thisObject.font;
        lbl_loanamount.text = PostJSON.thisObject.getText("frm_loandetail", "labels", "lbl_loanamount");

        lbl_interest.font = PostJSON.thisObject.font;
        lbl_interest.text= PostJSON.thisObject.getText("frm_loandetail", "labels", "lbl_interest");

        lbl_repayment.font = PostJSON.thisObject.font;
        lbl_repayment.text= PostJSON.thisObject.getText("frm_loandetail", "labels", "lbl_repayment");

        lbl_osamt.font = PostJSON.thisObject.font;
        lbl_osamt.text= PostJSON.thisObject.getText("frm_loandetail", "labels", "lbl_osamt");
    }
}
