/*
 * Captions the player profile panel's name label and its four buttons from PostJSON.thisObject
 * each time it is enabled. The label reads the "labels" section of "frm_playerprofile" and the
 * buttons read its "buttons" section.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguagePlayerProfilePanel : MonoBehaviour
{

	/// <summary>
	/// Inspector references. None is null-checked, so every one must be assigned.
	/// </summary>
	public Text lbl_playername, btn_assetdetails, btn_profile, btn_settings, btn_chngpwd;


	void OnEnable()
    {
		changeTextAndLanguage();
		
	}

	public void changeTextAndLanguage()
	{
		lbl_playername.font = PostJSON.thisObject.font;
		lbl_playername.text = PostJSON.thisObject.getText("frm_playerprofile","labels","lbl_playername");

		btn_assetdetails.font = PostJSON.thisObject.font;
		btn_assetdetails.text = PostJSON.thisObject.getText("frm_playerprofile","buttons","btn_assetdetails");
		
		btn_profile.font = PostJSON.thisObject.font;
		btn_profile.text = PostJSON.thisObject.getText("frm_playerprofile","buttons","btn_profile");

		btn_settings.font = PostJSON.thisObject.font;
		btn_settings.text= PostJSON.thisObject.getText("frm_playerprofile","buttons","btn_settings");

		btn_chngpwd.font = PostJSON.thisObject.font;
		btn_chngpwd.text = PostJSON.thisObject.getText("frm_playerprofile","buttons","btn_chngpwd");
	}
}
