/*
 * Localizes the add, view, edit, delete and sell buttons that appear on asset rows. It reads their
 * captions straight from PostJSON.thisObject.popup_msgs under the asset_details group instead of
 * through getText.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageDynamicButtons : MonoBehaviour {
    public Text  btn_add, btn_view, btn_edit, btn_delete, btn_sell;

    void OnEnable()
    {
        changeTextAndLanguage();
    }

    /// <summary>
    /// Each button is optional and a null field is skipped, so one component can serve a row
    /// carrying any subset of the five buttons.
    /// </summary>
    public void changeTextAndLanguage()
    {
        if(btn_add != null)
        {
            btn_add.font = PostJSON.thisObject.font;
            btn_add.text = PostJSON.thisObject.popup_msgs["asset_details"]["btn_add"];
        }
        if (btn_view != null)
        {
            btn_view.font = PostJSON.thisObject.font;
            btn_view.text = PostJSON.thisObject.popup_msgs["asset_details"]["btn_view"];
        }
        if (btn_edit != null)
        {
            btn_edit.font = PostJSON.thisObject.font;
            btn_edit.text = PostJSON.thisObject.popup_msgs["asset_details"]["btn_edit"];
        }
        if (btn_delete != null)
        {
            btn_delete.font = PostJSON.thisObject.font;
            btn_delete.text = PostJSON.thisObject.popup_msgs["asset_details"]["btn_delete"];
        }
        if (btn_sell != null)
        {
            btn_sell.font = PostJSON.thisObject.font;
            btn_sell.text = PostJSON.thisObject.popup_msgs["asset_details"]["btn_sell"];
        }      
    }

}
