/*
 * Refreshes the loan borrowing panel's labels and OK and Cancel buttons from PostJSON.thisObject
 * each time it is enabled. Each label and button takes the shared font, then text from form
 * "frm_loanborrow", under "labels" or "buttons".
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageLoanPanel : MonoBehaviour
{

	/// <summary>
	/// Inspector references. The lookup keys repeat these names, so a rename must also change the
	/// matching string literal.
	/// </summary>
	public Text lbl_loanbrrow, lbl_loanrequiredamt, lbl_loanapplied, lbl_source, lbl_rate, lbl_maxloan, lbl_appliedamt,
	btn_ok, btn_cancel;


	void OnEnable()
    {
		changeTextAndLanguage();
		
	}

	public void changeTextAndLanguage()
	{
		lbl_loanbrrow.font = PostJSON.thisObject.font;
		lbl_loanbrrow.text = PostJSON.thisObject.getText("frm_loanborrow","labels","lbl_loanbrrow");

		lbl_loanrequiredamt.font = PostJSON.thisObject.font;
		lbl_loanrequiredamt.text = PostJSON.thisObject.getText("frm_loanborrow","labels","lbl_loanrequiredamt");

		lbl_loanapplied.font = PostJSON.thisObject.font;
		lbl_loanapplied.text = PostJSON.thisObject.getText("frm_loanborrow","labels","lbl_loanapplied");

		lbl_source.font = PostJSON.thisObject.font;
		lbl_source.text = PostJSON.thisObject.getText("frm_loanborrow","labels","lbl_source");
		
		lbl_rate.font = PostJSON.thisObject.font;
		lbl_rate.text = PostJSON.thisObject.getText("frm_loanborrow","labels","lbl_rate");

		lbl_maxloan.font = PostJSON.thisObject.font;
		lbl_maxloan.text = PostJSON.thisObject.getText("frm_loanborrow","labels","lbl_maxloan");

		lbl_appliedamt.font = PostJSON.thisObject.font;
		lbl_appliedamt.text= PostJSON.thisObject.getText("frm_loanborrow","labels","lbl_appliedamt");

		// Cancel is set before OK. The order has no effect, because each Text is updated
		// independently.
		btn_cancel.font = PostJSON.thisObject.font;
		btn_cancel.text= PostJSON.thisObject.getText("frm_loanborrow","buttons","btn_cancel");

		btn_ok.font = PostJSON.thisObject.font;
		btn_ok.text = PostJSON.thisObject.getText("frm_loanborrow","buttons","btn_ok");

		
	}
}
