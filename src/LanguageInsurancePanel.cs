/*
 * Applies the shared font and looked-up captions to the crop insurance panel each time it is
 * enabled. The labels read the "labels" section and the buttons read the "buttons" section, all
 * under form "frm_cropinsurance".
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageInsurancePanel : MonoBehaviour
{

	/// <summary>
	/// The last two buttons belong to the success and failure confirmations. Every field must be
	/// assigned, since none is null-checked.
	/// </summary>
	public Text lbl_cropinsurance, lbl_plot, lbl_crop, lbl_tag, lbl_premimum,btn_ok, btn_cancel, btn_success_ok, btn_fail_ok;


	void OnEnable()
    {
		changeTextAndLanguage();
		
	}

	public void changeTextAndLanguage()
	{
		lbl_cropinsurance.font = PostJSON.thisObject.font;
		lbl_cropinsurance.text = PostJSON.thisObject.getText("frm_cropinsurance","labels","lbl_cropinsurance");

		lbl_plot.font = PostJSON.thisObject.font;
		lbl_plot.text = PostJSON.thisObject.getText("frm_cropinsurance","labels","lbl_plot");

		lbl_crop.font = PostJSON.thisObject.font;
		lbl_crop.text = PostJSON.thisObject.getText("frm_cropinsurance","labels","lbl_crop");

		lbl_tag.font = PostJSON.thisObject.font;
		lbl_tag.text= PostJSON.thisObject.getText("frm_cropinsurance","labels","lbl_tag");

		lbl_premimum.font = PostJSON.thisObject.font;
		lbl_premimum.text = PostJSON.thisObject.getText("frm_cropinsurance","labels","lbl_premimum");

		btn_ok.font = PostJSON.thisObject.font;
		btn_ok.text =  PostJSON.thisObject.getText("frm_cropinsurance","buttons","btn_ok");

		btn_cancel.font = PostJSON.thisObject.font;
		btn_cancel.text = PostJSON.thisObject.getText("frm_cropinsurance","buttons","btn_cancel");

		// Both confirmation buttons reuse the main btn_ok key, so all three OK buttons show the
		// same text.
		btn_success_ok.font = PostJSON.thisObject.font;
		btn_success_ok.text = PostJSON.thisObject.getText("frm_cropinsurance","buttons","btn_ok");

		btn_fail_ok.font = PostJSON.thisObject.font;
		btn_fail_ok.text = PostJSON.thisObject.getText("frm_cropinsurance","buttons","btn_ok");
		
	}
    
}
