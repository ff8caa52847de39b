/*
 * Translates every fixed caption on the buy-and-sell screen: the shared header, the land purchase
 * form, the other-asset purchase form, the sell table and the sell confirmation display. Each time
 * the component is enabled, it copies the shared font from PostJSON.thisObject onto each Text. It
 * then fills that Text with the string getText returns for a form name, a group ("labels" or
 * "buttons") and a key. Nothing is cached, so a language switch appears on the next enable or on
 * an explicit call to changeTextAndLanguage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Security.Cryptography;
using Newtonsoft.Json;

public class LanguageBuySellPanel : MonoBehaviour {
    /// <summary>
    /// These are header captions shared by the buy and sell tabs. Each must be assigned in the
    /// Inspector, because changeTextAndLanguage dereferences every field without a null check.
    /// </summary>
    public Text lbl_buysell, lbl_buy, lbl_sell, lbl_cashinhand;

    [Header(" Buy Land")]
    public Text lbl_land,lbl_area, lbl_acre, lbl_value, lbl_irrigationtype, lbl_irrigated, lbl_nonirrigated;
    public Text btn_submit, btn_cancel;

    [Header(" Buy Others")]
    public Text lbl_other, lbl_asset, lbl_assetname, lbl_unit, lbl_other_value;
    public Text btn_other_submit, btn_other_cancel;

    [Header("Sell Table")]
    public Text lbl_type, lbl_sell_name, lbl_sell_value, lbl_actions, btn_sell_cancel;

    [Header("Sell Display Table")]
    public Text lbl_sellingassetdetails, lbl_asset_name, lbl_asset_type, lbl_display_unit, lbl_display_acer, lbl_display_value, lbl_ownership, lbl_irrtype, lbl_sellingvalue;
    public Text btn_display_sell, btn_display_cancel;


    /// <summary>
    /// OnEnable runs every time the panel becomes active, not just the first time, so reopening it
    /// picks up whatever language PostJSON currently holds.
    /// </summary>
    void OnEnable()
    {
        changeTextAndLanguage();
    }

    /// <summary>
    /// This method is public so a language change can refresh the panel while it is already open.
    /// Assignments run top to bottom, and if one Text field is unassigned the call throws there.
    /// Every caption after that point then keeps its previous text.
    /// </summary>
    public void changeTextAndLanguage()
    {
        // The font and the text are set as a pair for each caption, so a caption never shows the
        // new language in the old font.
        lbl_buysell.font = PostJSON.thisObject.font;
        lbl_buysell.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_buysell");
        lbl_buy.font = PostJSON.thisObject.font;
        lbl_buy.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_buy");
        lbl_sell.font = PostJSON.thisObject.font;
        lbl_sell.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_sell");
        lbl_cashinhand.font = PostJSON.thisObject.font;
        lbl_cashinhand.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_cashinhand");

        // Land purchase tab.
        lbl_land.font = PostJSON.thisObject.font;
        lbl_land.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_land");
        lbl_area.font = PostJSON.thisObject.font;
        lbl_area.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_plotname");
        lbl_acre.font = PostJSON.thisObject.font;
        lbl_acre.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_area");
        lbl_value.font = PostJSON.thisObject.font;
        lbl_value.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_value");
        lbl_irrigationtype.font = PostJSON.thisObject.font;
        lbl_irrigationtype.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_irrigationtype");
        lbl_irrigated.font = PostJSON.thisObject.font;
        lbl_irrigated.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_irrigated");
        lbl_nonirrigated.font = PostJSON.thisObject.font;
        lbl_nonirrigated.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_nonirrigated");
        btn_submit.font = PostJSON.thisObject.font;
        btn_submit.text = PostJSON.thisObject.getText("frm_buyandsell", "buttons", "btn_submit");
        btn_cancel.font = PostJSON.thisObject.font;
        btn_cancel.text = PostJSON.thisObject.getText("frm_buyandsell", "buttons", "btn_cancel");

        // Other-asset purchase tab, using the same keys as the land tab for value, submit and
        // cancel.
        lbl_other.font = PostJSON.thisObject.font;
        lbl_other.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_other");
        lbl_asset.font = PostJSON.thisObject.font;
        lbl_asset.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_asset");
        lbl_assetname.font = PostJSON.thisObject.font;
        lbl_assetname.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_assetname");
        lbl_unit.font = PostJSON.thisObject.font;
        lbl_unit.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_unit");
        lbl_other_value.font = PostJSON.thisObject.font;
        lbl_other_value.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_value");
        btn_other_submit.font = PostJSON.thisObject.font;
        btn_other_submit.text = PostJSON.thisObject.getText("frm_buyandsell", "buttons", "btn_submit");
        btn_other_cancel.font = PostJSON.thisObject.font;
        btn_other_cancel.text = PostJSON.thisObject.getText("frm_buyandsell", "buttons", "btn_cancel");


        lbl_type.font = PostJSON.thisObject.font;
        lbl_type.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_type");
        lbl_sell_name.font = PostJSON.thisObject.font;
        lbl_sell_name.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_name");
        lbl_sell_value.font = PostJSON.thisObject.font;
        lbl_sell_value.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_value");
        lbl_actions.font = PostJSON.thisObject.font;
        lbl_actions.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_actions");
        btn_sell_cancel.font = PostJSON.thisObject.font;
        btn_sell_cancel.text = PostJSON.thisObject.getText("frm_buyandsell", "buttons", "btn_cancel");

        // The heading, acre, ownership, selling value and sell button come from
        // frm_sellingassetdtls. The name, type, unit, value, irrigation type and cancel captions
        // reuse frm_buyandsell keys.
        lbl_sellingassetdetails.font = PostJSON.thisObject.font;
        lbl_sellingassetdetails.text = PostJSON.thisObject.getText("frm_sellingassetdtls", "labels", "lbl_sellingassetdetails");
        lbl_asset_name.font = PostJSON.thisObject.font;
        lbl_asset_name.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_assetname");
        lbl_asset_type.font = PostJSON.thisObject.font;
        lbl_asset_type.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_type");
        lbl_display_unit.font = PostJSON.thisObject.font;
        lbl_display_unit.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_unit");
        lbl_display_acer.font = PostJSON.thisObject.font;
        lbl_display_acer.text = PostJSON.thisObject.getText("frm_sellingassetdtls", "labels", "lbl_acer");
        lbl_display_value.font = PostJSON.thisObject.font;
        lbl_display_value.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_value");
        lbl_ownership.font = PostJSON.thisObject.font;
        lbl_ownership.text = PostJSON.thisObject.getText("frm_sellingassetdtls", "labels", "lbl_ownership");
        lbl_irrtype.font = PostJSON.thisObject.font;
        lbl_irrtype.text = PostJSON.thisObject.getText("frm_buyandsell", "labels", "lbl_irrigationtype");
        lbl_sellingvalue.font = PostJSON.thisObject.font;
        lbl_sellingvalue.text = PostJSON.thisObject.getText("frm_sellingassetdtls", "labels", "lbl_sellingvalue");
        btn_display_sell.font = PostJSON.thisObject.font;
        btn_display_sell.text = PostJSON.thisObject.getText("frm_sellingassetdtls", "buttons", "btn_display_sell");
        btn_display_cancel.font = PostJSON.thisObject.font;
        btn_display_cancel.text = PostJSON.thisObject.getText("frm_buyandsell", "buttons", "btn_cancel");

    }
}
