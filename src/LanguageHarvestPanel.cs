/*
 * Sets the font and caption of the crop production panel's labels and OK button from
 * PostJSON.thisObject each time the component is enabled. Every key is read under form
 * "frm_cropproduction".
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageHarvestPanel : MonoBehaviour
{

	/// <summary>
	/// Assigned in the Inspector. None is null-checked, so a missing one throws and stops the
	/// remaining updates.
	/// </summary>
	public Text lbl_cropproduction,lbl_crop,lbl_plot,lbl_qty,lbl_price,btn_ok;


	void OnEnable()
    {
		changeTextAndLanguage();
		
	}

	public void changeTextAndLanguage()
	{

		lbl_cropproduction.font = PostJSON.thisObject.font;
		lbl_cropproduction.text = PostJSON.thisObject.getText("frm_cropproduction","labels","lbl_cropproduction");

		lbl_crop.font = PostJSON.thisObject.font;
		lbl_crop.text = PostJSON.thisObject.getText("frm_cropproduction","labels","lbl_crop");

		lbl_plot.font = PostJSON.thisObject.font;
		lbl_plot.text = PostJSON.thisObject.getText("frm_cropproduction","labels","lbl_plot");

		lbl_qty.font = PostJSON.thisObject.font;
		lbl_qty.text = PostJSON.thisObject.getText("frm_cropproduction","labels","lbl_qty");
		
		lbl_crop.font = PostJSON.thisObject.font;
		lbl_crop.text = PostJSON.thisObject.getText("frm_cropproduction","labels","lbl_crop");

		lbl_price.font = PostJSON.thisObject.font;
		lbl_price.text = PostJSON.thisObject.getText("frm_cropproduction","labels","lbl_price");

		// The button caption comes from the "buttons" section rather than "labels", although it is
		// still a plain Text.
		btn_ok.font = PostJSON.thisObject.font;
		btn_ok.text = PostJSON.thisObject.getText("frm_cropproduction","buttons","btn_ok");

	}
}
