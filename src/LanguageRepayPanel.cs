/*
 * Refreshes the loan repayment panel's labels and its Cancel and OK buttons each time the panel is
 * enabled. Each takes PostJSON.thisObject's font and the getText result under form
 * "frm_loanrepay".
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageRepayPanel : MonoBehaviour
{

	/// <summary>
	/// Fields starting with btn_ are button captions and read the "buttons" section. The others
	/// read "labels".
	/// </summary>
	public Text lbl_loanrepayment, lbl_avlblcash, lbl_source, lbl_loanamt, lbl_interest, lbl_osamt, lbl_repayamt,
	btn_cancel, btn_ok;


	void OnEnable()
    {
		changeTextAndLanguage();
		
	}

	public void changeTextAndLanguage()
	{
		lbl_loanrepayment.font = PostJSON.thisObject.font;
		lbl_loanrepayment.text = PostJSON.thisObject.getText("frm_loanrepay","labels","lbl_loanrepayment");

		lbl_avlblcash.font = PostJSON.thisObject.font;
		lbl_avlblcash.text = PostJSON.thisObject.getText("frm_loanrepay","labels","lbl_avlblcash");

		lbl_source.font = PostJSON.thisObject.font;
		lbl_source.text = PostJSON.thisObject.getText("frm_loanrepay","labels","lbl_source");
		
		lbl_loanamt.font = PostJSON.thisObject.font;
		lbl_loanamt.text = PostJSON.thisObject.getText("frm_loanrepay","labels","lbl_loanamt");

		lbl_interest.font = PostJSON.thisObject.font;
		lbl_interest.text = PostJSON.thisObject.getText("frm_loanrepay","labels","lbl_interest");

		lbl_osamt.font = PostJSON.thisObject.font;
		lbl_osamt.text = PostJSON.thisObject.getText("frm_loanrepay","labels","lbl_osamt");

		lbl_repayamt.font = PostJSON.thisObject.font;
		lbl_repayamt.text= PostJSON.thisObject.getText("frm_loanrepay","labels","lbl_repayamt");

		// Cancel and OK are handled alike. An unassigned Text here throws after all the labels
		// above are already updated.
		btn_cancel.font = PostJSON.thisObject.font;
		btn_cancel.text = PostJSON.thisObject.getText("frm_loanrepay","buttons","btn_cancel");

		btn_ok.font = PostJSON.thisObject.font;
		btn_ok.text = PostJSON.thisObject.getText("frm_loanrepay","buttons","btn_ok");

		
	}
}
