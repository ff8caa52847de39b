/*
 * Sets the three pig statistic captions from PostJSON.thisObject's popup_msgs under "pig_dashbrd"
 * each time the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageScoreBoard : MonoBehaviour
{

	public Text lbl_pigCount, lbl_pigAge, lbl_pigWt;
	
	void OnEnable()
	{
		changeTextAndLanguage();
	}

	public void changeTextAndLanguage()
	{
		// These captions use the nested popup_msgs indexer rather than getText, with keys that
		// differ from the field names.
		lbl_pigCount.font = PostJSON.thisObject.font;
		lbl_pigCount.text = PostJSON.thisObject.popup_msgs["pig_dashbrd"]["pig_count"];

		lbl_pigAge.font = PostJSON.thisObject.font;
		lbl_pigAge.text = PostJSON.thisObject.popup_msgs["pig_dashbrd"]["pig_age"];

		lbl_pigWt.font = PostJSON.thisObject.font;
		lbl_pigWt.text= PostJSON.thisObject.popup_msgs["pig_dashbrd"]["pig_weight"];
	}
}
