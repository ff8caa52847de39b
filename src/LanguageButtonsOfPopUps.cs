/*
 * Localizes a popup's standard buttons whenever the popup is enabled: each assigned Text gets
 * PostJSON's current font and its label from the "popup_btn" table of popup_msgs. Unassigned
 * fields are skipped, so one script serves popups with any mix of buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageButtonsOfPopUps : MonoBehaviour {
    public Text btn_ok, btn_yes, btn_no, btn_cancel, btn_save, btn_submit, btn_continue;
    /// <summary>
    /// OnEnable runs on every activation, so a language change shows up the next time the popup
    /// opens.
    /// </summary>
    void OnEnable() {
        changeTextAndLanguage();
    }

    /// <summary>
    /// Public so it can also be called while a popup is already open; it requires
    /// PostJSON.thisObject and its message table to be ready.
    /// </summary>
    public void changeTextAndLanguage() {
        if (btn_ok != null) {
            btn_ok.font = PostJSON.thisObject.get_font();
            btn_ok.text = PostJSON.thisObject.popup_msgs["popup_btn"]["btn_ok"];
        }
        if (btn_yes != null) {
            btn_yes.font = PostJSON.thisObject.get_font();
            btn_yes.text = PostJSON.thisObject.popup_msgs["popup_btn"]["btn_yes"];
        }
        if (btn_no != null) {
            btn_no.font = PostJSON.thisObject.get_font();
            btn_no.text = PostJSON.thisObject.popup_msgs["popup_btn"]["btn_no"];
        }
        if (btn_cancel != null) {
            btn_cancel.font = PostJSON.thisObject.get_font();
            btn_cancel.text = PostJSON.thisObject.popup_msgs["popup_btn"]["btn_cancel"];
        }
        if (btn_save != null) {
            btn_save.font = PostJSON.thisObject.get_font();
            btn_save.text = PostJSON.thisObject.popup_msgs["popup_btn"]["btn_save"];
        }
        if (btn_submit != null) {
            btn_submit.font = PostJSON.thisObject.get_font();
            btn_submit.text = PostJSON.thisObject.popup_msgs["popup_btn"]["btn_submit"];
        }
        if (btn_continue != null) {
            btn_continue.font = PostJSON.thisObject.get_font();
            btn_continue.text = PostJSON.thisObject.popup_msgs["popup_btn"]["btn_continue"];
        }
    }
}
