/*
 * Captions the main dashboard's labels and its navigation buttons each time the component is
 * enabled. Every updated Text gets PostJSON.thisObject's font and text from form
 * "frm_userprofile": labels from the "labels" section and buttons from the "buttons" section. The
 * same public method can also be called directly to refresh the captions in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageUserProDashboard : MonoBehaviour 
{
	
	/// <summary>
	/// Inspector references. Each one updated below is dereferenced without a null check, so it
	/// must be assigned.
	/// </summary>
	public Text lbl_kldashboard, lbl_year, lbl_season, lbl_playerid, lbl_up_season, lbl_gameyear, lbl_openingcash, btn_go, btn_userprofile,
	btn_cropandcost, btn_loandetails, btn_insurance, btn_return, btn_analyticalrep, btn_householdeconomics;
	
	
	void OnEnable()
    {
		changeTextAndLanguage();
	}

	public void changeTextAndLanguage()
	{
		lbl_kldashboard.font = PostJSON.thisObject.font;
		lbl_kldashboard.text = PostJSON.thisObject.getText("frm_userprofile","labels","lbl_kldashboard");

		lbl_year.font = PostJSON.thisObject.font;
		lbl_year.text = PostJSON.thisObject.getText("frm_userprofile","labels","lbl_year");

		lbl_playerid.font = PostJSON.thisObject.font;
		lbl_playerid.text = PostJSON.thisObject.getText("frm_userprofile","labels","lbl_playerid");

		// The field is lbl_up_season, but it looks up the "lbl_season" key, so here the field name
		// and the key differ.
		lbl_up_season.font = PostJSON.thisObject.font;
		lbl_up_season.text = PostJSON.thisObject.getText("frm_userprofile","labels","lbl_season");

		lbl_gameyear.font = PostJSON.thisObject.font;
		lbl_gameyear.text = PostJSON.thisObject.getText("frm_userprofile","labels","lbl_gameyear");

		lbl_openingcash.font = PostJSON.thisObject.font;
		lbl_openingcash.text = PostJSON.thisObject.getText("frm_userprofile","labels","lbl_openingcash");



		// From here on the captions come from the "buttons" section. Each key still repeats its
		// field name, for example btn_go reads ("frm_userprofile", "buttons", "btn_go").
		btn_go.font = PostJSON.thisObject.font;
		btn_go.text = PostJSON.thisObject.getText("frm_userprofile","buttons","btn_go");

		btn_userprofile.font = PostJSON.thisObject.font;
		btn_userprofile.text = PostJSON.thisObject.getText("frm_userprofile","buttons","btn_userprofile");

		btn_cropandcost.font = PostJSON.thisObject.font;
		btn_cropandcost.text = PostJSON.thisObject.getText("frm_userprofile","buttons","btn_cropandcost");

		btn_loandetails.font = PostJSON.thisObject.font;
		btn_loandetails.text = PostJSON.thisObject.getText("frm_userprofile","buttons","btn_loandetails");

		btn_insurance.font = PostJSON.thisObject.font;
		btn_insurance.text = PostJSON.thisObject.getText("frm_userprofile","buttons","btn_insurance");

		btn_return.font = PostJSON.thisObject.font;
		btn_return.text = PostJSON.thisObject.getText("frm_userprofile","buttons","btn_return");

		btn_analyticalrep.font = PostJSON.thisObject.font;
		btn_analyticalrep.text = PostJSON.thisObject.getText("frm_userprofile","buttons","btn_analyticalrep");

		btn_householdeconomics.font = PostJSON.thisObject.font;
		btn_householdeconomics.text = PostJSON.thisObject.getText("frm_userprofile","buttons","btn_householdeconomics");
		
	}
}
