/*
 * Sets the font and caption of the yield sales panel's labels and buttons each time it is enabled.
 * Text comes from PostJSON.thisObject.getText under form "frm_yieldsales".
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageMarketPanel : MonoBehaviour
{

	/// <summary>
	/// Each field must be assigned in the Inspector. A null one throws during the refresh and
	/// leaves every later caption unchanged.
	/// </summary>
	public Text lbl_yieldsales, lbl_crop, lbl_Stock, lbl_Price, lbl_qty, lbl_amount, lbl_transport, btn_cancel, 
	btn_ok;


	void OnEnable()
    {
		changeTextAndLanguage();
		
	}

	public void changeTextAndLanguage()
	{
		lbl_yieldsales.font = PostJSON.thisObject.font;
		lbl_yieldsales.text = PostJSON.thisObject.getText("frm_yieldsales","labels","lbl_yieldsales");

		// The key literals keep the capitalised spelling of lbl_Stock and lbl_Price, matching the
		// field names.
		lbl_Stock.font = PostJSON.thisObject.font;
		lbl_Stock.text = PostJSON.thisObject.getText("frm_yieldsales","labels","lbl_Stock");

		lbl_Price.font = PostJSON.thisObject.font;
		lbl_Price.text = PostJSON.thisObject.getText("frm_yieldsales","labels","lbl_Price");
		
		lbl_qty.font = PostJSON.thisObject.font;
		lbl_qty.text = PostJSON.thisObject.getText("frm_yieldsales","labels","lbl_qty");

		lbl_crop.font = PostJSON.thisObject.font;
		lbl_crop.text= PostJSON.thisObject.getText("frm_yieldsales","labels","lbl_crop");

		lbl_amount.font = PostJSON.thisObject.font;
		lbl_amount.text= PostJSON.thisObject.getText("frm_yieldsales","labels","lbl_amount");

		lbl_transport.font = PostJSON.thisObject.font;
		lbl_transport.text= PostJSON.thisObject.getText("frm_yieldsales","labels","lbl_transport");

		btn_cancel.font = PostJSON.thisObject.font;
		btn_cancel.text = PostJSON.thisObject.getText("frm_yieldsales","buttons","btn_cancel");

		btn_ok.font = PostJSON.thisObject.font;
		btn_ok.text = PostJSON.thisObject.getText("frm_yieldsales","buttons","btn_ok");

		
	}
}
