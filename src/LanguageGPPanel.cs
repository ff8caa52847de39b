/*
 * Translates the package-of-practices panel: its title, the field captions, and the save, cancel
 * and OK buttons. Whenever the component is enabled, each Text receives PostJSON.thisObject's
 * font. It also receives the string getText returns for the frm_packageofpractices form, from the
 * labels group or the buttons group.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;

public class LanguageGPPanel : MonoBehaviour {
    /// <summary>
    /// Captions are matched to keys by the code, not by name: lbl_pigtagno shows the lbl_crop text,
    /// and lbl_varity shows the lbl_variety text.
    /// </summary>
    public Text lbl_packageofpractices,lbl_state, lbl_practice, lbl_plot,lbl_pigtagno,lbl_cost,lbl_return, lbl_name, lbl_varity;
    
    /// <summary>
    /// btn_sow_save is a second save button that reuses the btn_save key, so both save buttons
    /// always read the same.
    /// </summary>
    public Text btn_save, btn_cancel, btn_ok, btn_sow_save;

    void OnEnable()
    {
        changeTextAndLanguage();
    }

    /// <summary>
    /// No field is null-checked. An unassigned reference throws and stops the remaining captions
    /// from updating.
    /// </summary>
    public void changeTextAndLanguage()
    {

        lbl_packageofpractices.font = PostJSON.thisObject.font;
        lbl_packageofpractices.text = PostJSON.thisObject.getText("frm_packageofpractices", "labels", "lbl_packageofpractices");
        lbl_state.font = PostJSON.thisObject.font;
        lbl_state.text = PostJSON.thisObject.getText("frm_packageofpractices", "labels", "lbl_state");
        lbl_practice.font = PostJSON.thisObject.font;
        lbl_practice.text = PostJSON.thisObject.getText("frm_packageofpractices", "labels", "lbl_practice");
        lbl_plot.font = PostJSON.thisObject.font;
        lbl_plot.text = PostJSON.thisObject.getText("frm_packageofpractices", "labels", "lbl_plot");
        lbl_pigtagno.font = PostJSON.thisObject.font;
        lbl_pigtagno.text = PostJSON.thisObject.getText("frm_packageofpractices", "labels", "lbl_crop");
        lbl_cost.font = PostJSON.thisObject.font;
        lbl_cost.text = PostJSON.thisObject.getText("frm_packageofpractices", "labels", "lbl_cost");
        lbl_return.font = PostJSON.thisObject.font;
        lbl_return.text = PostJSON.thisObject.getText("frm_packageofpractices", "labels", "lbl_return");
        lbl_name.font = PostJSON.thisObject.font;
        lbl_name.text = PostJSON.thisObject.getText("frm_packageofpractices", "labels", "lbl_name");
        lbl_varity.font = PostJSON.thisObject.font;
        lbl_varity.text = PostJSON.thisObject.getText("frm_packageofpractices", "labels", "lbl_variety");

        btn_save.font = PostJSON.thisObject.font;
        btn_save.text = PostJSON.thisObject.getText("frm_packageofpractices", "buttons", "btn_save");
        btn_cancel.font = PostJSON.thisObject.font;
        btn_cancel.text = PostJSON.thisObject.getText("frm_packageofpractices", "buttons", "btn_cancel");
        btn_ok.font = PostJSON.thisObject.font;
        btn_ok.text = PostJSON.thisObject.getText("frm_packageofpractices", "buttons", "btn_ok");

        btn_sow_save.font = PostJSON.thisObject.font;
        btn_sow_save.text = PostJSON.thisObject.getText("frm_packageofpractices", "buttons", "btn_save");
    }
}
