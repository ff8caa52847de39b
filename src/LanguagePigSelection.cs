/*
 * Captions the two pig breed options each time the component is enabled. Each option's first child
 * Text gets the shared font and a label read under "frm_goodpractices".
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguagePigSelection : MonoBehaviour
{
	public Transform lbl_desi, lbl_tnd;

	void OnEnable()
	{
		changeTextAndLanguage();
		
	}

	public void changeTextAndLanguage()
	{
		// Each option is optional. A null reference is skipped, but an assigned one must have a
		// first child carrying a Text, or GetChild or GetComponent fails.
		if(lbl_desi!=null)
		{
			lbl_desi.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.font;
			lbl_desi.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.getText("frm_goodpractices","labels","lbl_desi");
		}
		if(lbl_tnd!=null)
		{
			lbl_tnd.GetChild(0).GetComponent<Text>().font = PostJSON.thisObject.font;
			lbl_tnd.GetChild(0).GetComponent<Text>().text = PostJSON.thisObject.getText("frm_goodpractices","labels","lbl_tnd");
		}
	}
}
