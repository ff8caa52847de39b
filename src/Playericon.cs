/*
 * Runs the player menu and the popups reached from it. Opening the menu pauses the game clock
 * through Clock_.stopTimeFlag, and closing it clears the flag. From the menu, the settings,
 * profile and buy/sell asset popups are opened; each one asks the Newpostjson or PostJSON
 * singleton to fetch its data while a loading image is shown. The buy form switches between land,
 * cash and other assets. The other-asset dropdown is filled from a local SQLite query in the
 * current language, and dropdown positions map back to rows of asset_arr. Form input is checked
 * field by field and errors are written to texts tagged "as_err_text"; the request goes out only
 * when no check fails.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Color = UnityEngine.Color;
using System;
using static PostJSON;


public class Playericon : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so if several instances exist, the last one to wake is the one other
    /// scripts reach.
    /// </summary>
    public static Playericon thisObject;

    public GameObject canvas_player;
    public GameObject canvas_sell_asset;
    
    // sell_asset popup element
    public GameObject sell_asset_rad;
    /// <summary>
    /// These two panels are swapped by sellasset_rad_helper, but only its buy branch changes them
    /// here.
    /// </summary>
    public GameObject sell_elements, buy_elements;
    /// <summary>
    /// ToggleGroup whose active child's name ("cash", "land" or "others") picks which sub-form is
    /// shown and validated.
    /// </summary>
    public GameObject main_asset_toggle;
    public GameObject land_elements;
    public GameObject other_asset_elements;

    /// <summary>
    /// ToggleGroup whose active child named "irrigated" maps to "1"; any other name maps to "0".
    /// </summary>
    public GameObject plot_irrigation_toggle;
    public GameObject plot_ownership_toggle;

    public GameObject others_asset;
    public GameObject others_asset_name;
    public GameObject others_units;
    public GameObject others_value;

    public GameObject plot_area;
    public GameObject plot_value;

    public GameObject sell_plot_name;

    public GameObject cash_available;
    public GameObject sell_table_elements;
    public GameObject sell_display_elements;

    // sell table row
    public GameObject sell_table_row;
    public GameObject sell_table_parent;

    /// <summary>
    /// Text holding the id of the asset shown in the sell detail; save_asset_details does not use
    /// it, but sad_sell_func sends it with the entered sell value.
    /// </summary>
    public GameObject sad_family_asset_id;
    public GameObject sad_asset_name, sad_asset_type, sad_area, sad_unit_text, sad_value;
    public GameObject sad_ownership, sad_irrigation, sad_irrigation_parent;
    public GameObject sad_sell_err_txt;
    public GameObject sad_sell_value;

    // success popup
    public GameObject sell_success_popup;

    // error text
    public GameObject plot_name;
    public GameObject plotname_error_text;
    public GameObject plot_area_err_txt;
    public GameObject plot_value_err_txt;

    public GameObject others_asset_err_txt;
    public GameObject others_asset_name_err_txt;
    public GameObject others_unit_err_txt;
    public GameObject others_value_err_txt;
    public GameObject UnitNameText;
    public GameObject units_text;

    // buy success popup
    public GameObject buy_success_popup;
    public GameObject buy_sucess_txt;

    // settings popup
    public GameObject canvas_setting;
   
    // profile popup
    public GameObject canvas_profile;
    public GameObject profile_buttons;
    public GameObject profile_contents;
    public GameObject pro_cnt_1;
    public GameObject pro_cnt_2;
    public GameObject family_cnt_row;
    public GameObject family_cnt_parent;
    public GameObject asset_cnt_row;
    public GameObject asset_cnt_parent;

    // PLayer name
    public GameObject playername_txt;

    
    // binding list
    private List<string> options_;

    /// <summary>
    /// Raw text of the sell value field, captured by sad_sell_func just before the request.
    /// </summary>
    [HideInInspector]
    public string sad_sell_value_str;

    [HideInInspector]
    public string rad_val;

    [HideInInspector]
    public string txt_plot_name;
    [HideInInspector]
    public string plot_area_val;
    [HideInInspector]
    public string plot_value_val;
    [HideInInspector]
    public string plot_ownership_val;
    [HideInInspector]
    public string plot_irrigation_val;

    [HideInInspector]
    public string others_asset_val;
    [HideInInspector]
    public string others_asset_name_val;
    [HideInInspector]
    public string others_units_val;
    [HideInInspector]
    public string others_value_val;
    [HideInInspector]
    public string others_ownership_val;

    /// <summary>
    /// Database asset id of the current dropdown choice, set by show_unitsName when a real asset
    /// (index above 0) is picked.
    /// </summary>
    [HideInInspector]
    public string asset_id;

    /// <summary>
    /// Indexed by the position of the profile tab buttons: blue for idle, orange for the selected
    /// tab, so each array needs an entry per child of profile_buttons.
    /// </summary>
    public Sprite[] blue_btns;
    public Sprite[] orange_btns;
    public ScrollRect family_scroll;
    public ScrollRect asset_scroll;

    /// <summary>
    /// Rows keyed 0..n-1 with columns asset_id, asset, short_name and unit; dropdown option k maps
    /// to row k-1, because option 0 is the prompt.
    /// </summary>
    public Dictionary<int, Dictionary<string, string>> asset_arr;





    private void Awake()
    {
        thisObject = this;
        
    }

    void Start()
    {
        // Reads the PlayerPrefs key "player_name", which is an empty string if it was never
        // stored.
        playername_txt.GetComponent<Text>().text = PlayerPrefs.GetString("player_name");
        
    }

    /// <summary>
    /// Pauses the clock only if a Clock_ instance exists, then shows the menu.
    /// </summary>
    public void click_player()
    {
        if (Clock_.thisGameObject != null)
        {
            Clock_.thisGameObject.stopTimeFlag = true;
        }

        canvas_player.SetActive(true);
    }
    public void close_player()
    {
        if (Clock_.thisGameObject)
        {
            Clock_.thisGameObject.stopTimeFlag = false;
        }

        canvas_player.SetActive(false);
    }

    /// <summary>
    /// Hides the menu before showing settings, then asks PostJSON for the time details.
    /// </summary>
    public void disp_settings_popup()
    {
        canvas_player.SetActive(false);
        canvas_setting.SetActive(true);

        Newpostjson.thisObject.loadingImage.SetActive(false);
        PostJSON.thisObject.Get_time_details_From_server();
    }

    public void disp_profile_popup()
    {
        canvas_player.SetActive(false);
        canvas_profile.SetActive(true);
        
        Newpostjson.thisObject.loadingImage.SetActive(false);
        // Scrolls are reset before the profile data is requested, so lists rebuilt by the response
        // start at the top-left.
        scroll_reset();

        Newpostjson.thisObject.game_profile();
    }

    // member scroll rect set to default
    public void scroll_reset()
    {
        // Normalized position 0 is the left edge horizontally and 1 is the top vertically.
        family_scroll.horizontalNormalizedPosition = 0;
        family_scroll.verticalNormalizedPosition = 1;

        asset_scroll.horizontalNormalizedPosition = 0;
        asset_scroll.verticalNormalizedPosition = 1;
    }

    public void disp_sell_popup()
    {
        canvas_player.SetActive(false);
        canvas_sell_asset.SetActive(true);
        

        var toggles_ = sell_asset_rad.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>();

        // Turns on the first child toggle of the buy/sell group.
        toggles_[0].isOn = true;

        // Called directly with "buy" because a Toggle that is already on raises no change event,
        // which would leave the form unset.
        sellasset_rad_helper("buy");

    }

    // selling or buying the assets
    public void sellasset_rad()
    {
        // The active toggle's GameObject name is the mode string that the helper branches on.
        string rad_val = sell_asset_rad.GetComponent<ToggleGroup>().ActiveToggles().FirstOrDefault().name;
        sellasset_rad_helper(rad_val);
    }


    /// <summary>
    /// "sell" only requests the family's assets from the server. Any other value builds the buy
    /// form in order: show the buy panel, switch to land, reset the fields, clear the errors,
    /// rebuild the dropdown, then request the plot names.
    /// </summary>
    public void sellasset_rad_helper(string rad_val)
    {
        if (rad_val == "sell")
        {
            IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
            Newpostjson.thisObject.assetDetails_family_From_server();

        }
        else
        {
            sell_elements.SetActive(false);
            buy_elements.SetActive(true);

            main_asset_change_helper("land");
            asset_reset();
            remove_errors();
            addassets_in_list();

            IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
            Newpostjson.thisObject.getplotname_forsell();
        }
    }

    public void mainasset_toggle_fun()
    {
        string rad_val = main_asset_toggle.GetComponent<ToggleGroup>().ActiveToggles().FirstOrDefault().name;
        main_asset_change_helper(rad_val);
    }

    /// <summary>
    /// An unknown name leaves both panels as they are; "cash" hides both sub-forms.
    /// </summary>
    public void main_asset_change_helper(string name)
    {
        // Errors are cleared on every type change so messages from the other sub-form do not
        // linger.
        remove_errors();
        switch (name)
        {
            case "cash":
                land_elements.SetActive(false);
                other_asset_elements.SetActive(false);
                break;
            case "land":
                land_elements.SetActive(true);
                other_asset_elements.SetActive(false);
                break;
            case "others":
                land_elements.SetActive(false);
                other_asset_elements.SetActive(true);
                break;
        }
    }

    public void asset_reset()
    {

        // The first child of each ToggleGroup is turned on, making it the default choice after a
        // reset.
        var toggles = plot_irrigation_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>();

        toggles[0].isOn = true;

        var main_toggles = main_asset_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>();

        main_toggles[0].isOn = true;

        // Value 0 is the prompt entry added first by addassets_in_list.
        others_asset.GetComponent<Dropdown>().value = 0;
        others_asset_name.GetComponent<InputField>().text = string.Empty;
        others_units.GetComponent<InputField>().text = string.Empty;
        others_value.GetComponent<InputField>().text = string.Empty;
        plot_area.GetComponent<InputField>().text= string.Empty;
        plot_value.GetComponent<InputField>().text= string.Empty;


    }

    public void addassets_in_list()
    {
        // Single quotes are doubled so the id can sit inside a SQL string literal.
        string lang_id = $"{PostJSON.thisObject.gbl_lang_id}".Replace("'", "''");

        // The "message" column of this row becomes the prompt text shown as the dropdown's first
        // entry.
        Dictionary<string, string> msgs = SqliteManager.thisObject.getrow($"select p.message from dp1_popup_messages p where p.situation1 = 'select' and p.situation2 = 'select' and p.is_active = 1 and p.iddp1_languages = '{lang_id}'");

        // Joins the language table twice, once for the asset's name ('assets') and once for its
        // unit label ('asset_units'). It keeps only active assets, leaves out ids 1 and 5, and
        // sorts by display_order.
        string qry = $"select a.iddp1_asset asset_id,ml.lang_text asset,a.short_name,ml1.lang_text unit from dp1_asset a inner join dp1_mastertable_language ml " +
                     $"on ml.master_id = a.iddp1_asset and ml.master_table = 'assets' and ml.iddp1_languages = '{lang_id}' " +
                     $"inner join dp1_mastertable_language ml1 on  ml1.master_id = a.iddp1_asset and ml1.master_table = 'asset_units' and ml1.iddp1_languages = '{lang_id}' where a.is_active = 1 " +
                     $"and a.iddp1_asset not in (1,5)  order by a.display_order asc";

        asset_arr = SqliteManager.thisObject.getallrows(qry);

        // The prompt goes first, then the names in query order, so for 3 rows the dropdown has 4
        // options and option 2 is asset_arr[1].
        options_ = new List<string>();
        options_.Add(msgs["message"]);

        for(int i= 0;i<asset_arr.Count;i++)
            options_.Add(asset_arr[i]["asset"]);

        others_asset.GetComponent<Dropdown>().ClearOptions();
        others_asset.GetComponent<Dropdown>().AddOptions(options_);

        // Both the caption and the item template get the current language font so the translated
        // text renders.
        others_asset.GetComponent<Dropdown>().captionText.font = PostJSON.thisObject.get_font();
        others_asset.GetComponent<Dropdown>().itemText.font = PostJSON.thisObject.get_font();
    }

    public void sell_asset(GameObject asset_id)
    {
        // Rows tagged gb_c2_row from an earlier detail view are destroyed before the new request
        // refills them.
        GameObject[] my_data_obj = GameObject.FindGameObjectsWithTag("gb_c2_row");

        for (int i = 0; i < my_data_obj.Length; i++)
        {
            Destroy(my_data_obj[i]);
        }

        // The asset id is read from the text of the given object's Text component.
        string id = asset_id.GetComponent<Text>().text;
        IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
        Newpostjson.thisObject.getfadetailsbyid(id);
    }

    /// <summary>
    /// Only empty input is rejected; any other text is sent as the sell value.
    /// </summary>
    public void sad_sell_func()
    {
        sad_sell_err_txt.SetActive(false);
        sad_sell_value_str = sad_sell_value.GetComponent<InputField>().text;

        if (sad_sell_value_str == string.Empty)
        {
            sad_sell_err_txt.SetActive(true);
        }
        else
        {
            IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
            Newpostjson.thisObject.sellasset(sad_family_asset_id.GetComponent<Text>().text,sad_sell_value_str);
        }
    }

    /// <summary>
    /// Returns from the sell popup to the player menu and clears the clock's stop flag.
    /// </summary>
    public void cancel_func()
    {
        if (Clock_.thisGameObject != null)
        {
            Clock_.thisGameObject.stopTimeFlag = false;
        }
        canvas_sell_asset.SetActive(false);
        canvas_player.SetActive(true);
    }

    // save or update asset to backend
    public void save_asset_details()
    {
        // Stale errors are cleared first so only this run's failures show.
        remove_errors();
        // Counts the failed checks; every field is checked so that all errors show at once, and
        // the request is sent only when the count stays 0.
        int size = 0;
        string unit_name = string.Empty;

        // "cash" matches no case below, so the count stays 0 and the request is sent with no local
        // checks.
        rad_val = main_asset_toggle.GetComponent<ToggleGroup>().ActiveToggles().FirstOrDefault().name;

        switch (rad_val) {

            case "land":

                txt_plot_name = plot_name.GetComponent<InputField>().text;

                if (txt_plot_name == string.Empty)
                {
                    size++;
                    show_error_text(plotname_error_text, PostJSON.thisObject.popup_msgs["buy_sell"]["max_plot"]);
                }

                plot_area_val = plot_area.GetComponent<InputField>().text;
                // The area must be non-empty, non-zero and at most 15: "0" fails the second check,
                // "16" fails the third, and "7" passes.
                if (plot_area_val == string.Empty)
                {
                    size++;
                    show_error_text(plot_area_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["enter_area"]);
                }
                else if (int.Parse(plot_area_val) == 0)
                {
                    size++;
                    show_error_text(plot_area_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["invalid_area"]);
                }
                else if (int.Parse(plot_area_val) > 15)
                {
                    size++;
                    show_error_text(plot_area_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["capicity_limit"]);
                }

                // The value must be non-empty and non-zero, with no upper limit.
                plot_value_val = plot_value.GetComponent<InputField>().text;
                if (plot_value_val == string.Empty)
                {
                    size++;
                    show_error_text(plot_value_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["enter_value"]);
                }
                else if (int.Parse(plot_value_val) == 0)
                {
                    size++;
                    show_error_text(plot_value_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["invalid_value"]);
                }

                // Ownership is always recorded as "Own" for a land purchase.
                plot_ownership_val = "Own";
                plot_irrigation_val = plot_irrigation_toggle.GetComponent<ToggleGroup>().ActiveToggles().FirstOrDefault().name == "irrigated" ? "1" : "0";

                    break;
            case "others":

                // The dropdown index is stored as text; "0" means the prompt is still selected.
                others_asset_val = others_asset.GetComponent<Dropdown>().value.ToString();
                others_asset_name_val = others_asset_name.GetComponent<InputField>().text;

                if (others_asset_val == "0")
                {
                    size++;
                    show_error_text(others_asset_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["select_assets"]);
                }
                else {

                    // The dropdown index minus 1 selects the asset_arr row. others_asset_val is
                    // then replaced by the database asset_id, so past this point it no longer
                    // holds the index.
                    unit_name = asset_arr[others_asset.GetComponent<Dropdown>().value - 1]["short_name"];
                    others_asset_val = asset_arr[others_asset.GetComponent<Dropdown>().value - 1]["asset_id"];
                }

                if (others_asset_name_val == string.Empty)
                {
                    size++;
                    show_error_text(others_asset_name_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["asset_name"]);
                }

                others_units_val = others_units.GetComponent<InputField>().text;
                // Empty units are allowed only when the asset's short_name is "cash". The message
                // ends with the weight wording for "jewels" and the units wording for anything
                // else.
                if (others_units_val == string.Empty)
                {
                    if(unit_name != "cash")
                    {
                        size++;
                        show_error_text(others_unit_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["pls_enter"] + (unit_name == "jewels" ? PostJSON.thisObject.popup_msgs["buy_sell"]["pls_weight"] : PostJSON.thisObject.popup_msgs["buy_sell"]["pls_units"]));
                    }
                }
                else if(int.Parse(others_units_val) == 0)
                {
                    size++;
                    show_error_text(others_unit_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["pls_invalid"] + (unit_name == "jewels" ? PostJSON.thisObject.popup_msgs["buy_sell"]["pls_weight"] : PostJSON.thisObject.popup_msgs["buy_sell"]["pls_units"]));
                }

                others_value_val = others_value.GetComponent<InputField>().text;
                if (others_value_val == string.Empty)
                {
                    size++;
                    show_error_text(others_value_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["enter_value"]);
                }
                else if (int.Parse(others_value_val) == 0)
                {
                    size++;
                    show_error_text(others_value_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["invalid_value"]);
                }

                others_ownership_val = "Own";

                break;
        }

        // Errors are cleared again, and the loading image is shown, before Newpostjson sends the
        // values stored in the fields above.
        if (size == 0)
        {
            remove_errors();
            IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
            Newpostjson.thisObject.sell_buy_asset();
        }
    }

    public void remove_errors()
    {
        // FindGameObjectsWithTag returns only active objects, so error texts that are already
        // hidden are skipped.
        GameObject[] myObj = GameObject.FindGameObjectsWithTag("as_err_text");

        for (int i = 0; i < myObj.Length; i++)
        {
            myObj[i].GetComponent<Text>().text = string.Empty;
            myObj[i].GetComponent<Text>().enabled = false;
            myObj[i].SetActive(false);
        }
    }

    /// <summary>
    /// Called when the dropdown changes. It shows the chosen asset's unit label and the weight or
    /// units prompt, and records asset_id; the prompt entry clears the label instead.
    /// </summary>
    public void show_unitsName()
    {
        if(others_asset.GetComponent<Dropdown>().value > 0)
        {
            string unit_name = asset_arr[others_asset.GetComponent<Dropdown>().value - 1]["short_name"];
            UnitNameText.GetComponent<Text>().text = $"{asset_arr[others_asset.GetComponent<Dropdown>().value - 1]["unit"]}";
            UnitNameText.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            units_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            units_text.GetComponent<Text>().text = unit_name == "jewels" ? PostJSON.thisObject.popup_msgs["buy_sell"]["pls_weight"] : PostJSON.thisObject.popup_msgs["buy_sell"]["pls_units"];
            asset_id = asset_arr[others_asset.GetComponent<Dropdown>().value - 1]["asset_id"];
        }
        else
        {
            UnitNameText.GetComponent<Text>().text = string.Empty;
            units_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            units_text.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["buy_sell"]["pls_units"];
        }
    }

    /// <summary>
    /// Shows msg in yellow with the language font; the object is hidden again by remove_errors only
    /// if it carries the "as_err_text" tag.
    /// </summary>
    public void show_error_text(GameObject text , string msg)
    {
        text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
        text.GetComponent<Text>().text = msg;
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        text.GetComponent<Text>().color = UnityEngine.Color.yellow;
    }

    public void sell_success_popup_ok()
    {
        sell_success_popup.SetActive(false);

        IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
        // After a sale, the family's asset list is fetched again so it reflects the change.
        Newpostjson.thisObject.assetDetails_family_From_server();
    }

    public void buy_success_popup_ok()
    {
        buy_success_popup.SetActive(false);
        // After a purchase, the buy form is rebuilt, which clears the inputs and fetches the plot
        // names again.
        sellasset_rad_helper("buy");
    }

    public void sad_cancel_func()
    {
        IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
        Newpostjson.thisObject.assetDetails_family_From_server();
    }

    public void profile_close()
    {
        canvas_profile.SetActive(false);
        canvas_player.SetActive(true);
    }

    public void gb_btn_click(GameObject content)
    {
        // The clicked button's name must have an integer after its first "_": "tab_2" splits to
        // "2", which gives index 1.
        GameObject clkbtn = EventSystem.current.currentSelectedGameObject;
        string[] str = clkbtn.name.Split(new string[] { "_" }, StringSplitOptions.None);
        int val = int.Parse(str[1]) - 1;

        ls_helper1(clkbtn, content, val);
        scroll_reset();
    }

    /// <summary>
    /// Every tab is set back to its blue sprite by position, the clicked one gets its orange
    /// sprite, and all content panels are hidden before cont is shown.
    /// </summary>
    public void ls_helper1(GameObject btn, GameObject cont, int ind)
    {
        for (int j = 0; j < profile_buttons.transform.childCount; j++)
        {
            profile_buttons.transform.GetChild(j).GetComponent<Image>().sprite = blue_btns[j];
        }

        btn.GetComponent<Image>().sprite = orange_btns[ind];

        for (int i = 0; i < profile_contents.transform.childCount; i++)
        {
            profile_contents.transform.GetChild(i).gameObject.SetActive(false);
        }

        cont.SetActive(true);

    }

    /// <summary>
    /// Reactivates every profile content panel and destroys the generated rows tagged gb_c2_row and
    /// gb_c3_row; Unity removes destroyed objects at the end of the frame.
    /// </summary>
    public void remove_active_ele()
    {
        for (int i = 0; i < profile_contents.transform.childCount; i++)
        {
            profile_contents.transform.GetChild(i).gameObject.SetActive(true);
        }

        GameObject[] gb_c2_row_list = GameObject.FindGameObjectsWithTag("gb_c2_row");

        for (int i = 0; i < gb_c2_row_list.Length; i++)
        {
            Destroy(gb_c2_row_list[i]);
        }

        GameObject[] gb_c3_row_list = GameObject.FindGameObjectsWithTag("gb_c3_row");

        for (int i = 0; i < gb_c3_row_list.Length; i++)
        {
            Destroy(gb_c3_row_list[i]);
        }

    }
}
