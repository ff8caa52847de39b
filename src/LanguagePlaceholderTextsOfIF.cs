/*
 * Sets the placeholder hint of up to two input fields each time the component is enabled. Both use
 * PostJSON.thisObject's font and one popup message.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguagePlaceholderTextsOfIF : MonoBehaviour
{
	public InputField amount;
	public InputField record;

	void OnEnable()
	{
		changeTextAndLanguage();
	}

	public void changeTextAndLanguage()
	{
		if(amount!=null)
		{
			amount.placeholder.GetComponent<Text>().font = PostJSON.thisObject.font;
			// The text is read directly from the nested popup_msgs indexer rather than through
			// getText. Both fields use the same entry, pholder_txt / enter_pwd.
			amount.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["pholder_txt"]["enter_pwd"];
		}
		if(record!=null)
		{
			record.placeholder.GetComponent<Text>().font = PostJSON.thisObject.font;
			record.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["pholder_txt"]["enter_pwd"];
		}
	}
}
