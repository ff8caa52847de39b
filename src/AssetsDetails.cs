/*
 * Drives a Unity form where a player enters an asset of one of three kinds: cash, land or another
 * asset. Depending on Newpostjson's profile_game_flag, it writes the asset to local SQLite tables
 * or sends it through PostJSON. The toggle names cash, land and others choose both the visible
 * panel in main_asset_change_helper and the validation branch in assetsDetails. submit_button
 * hides old error labels, checks every field of the chosen kind so that all errors show together,
 * and saves only when none failed. addAssets_in_List fills the other-asset dropdown from dp1_asset
 * with a prompt at index 0, so each dropdown value is one higher than its asset_arr key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using UnityEngine.SceneManagement;

/// <summary>
/// Other scripts and this class's own methods reach the live instance through the static
/// thisObject, which Awake assigns.
/// </summary>
public class AssetsDetails : MonoBehaviour
{

    public GameObject cash_elements;
    public GameObject land_elements;
    public GameObject other_asset_elements;
    public GameObject UnitNameText;
    public GameObject from_view_popup;
    public GameObject cancel_popup;
    public GameObject PopUpBox, lacnt_popup, main_asset_toggles, mand_notes, units_name_text;
    public GameObject plot_name, cash_value, others_asset, others_asset_name, plot_area, plot_value, plotname_error_text, cash_value_err_txt;
    public GameObject others_asset_err_txt, plot_area_err_txt, plot_value_err_txt, plot_ownership_toggle, plot_irrigation_toggle, others_asset_name_err_txt, others_units;
    public GameObject pig_cnt;
    public GameObject others_unit_err_txt, others_value_err_txt, others_value, others_ownership_toggle, pig_cnt_err_txt;
    /// <summary>
    /// Rows from getallrows, keyed from 0 upward, each holding asset_id, asset, short_name and
    /// unit. Key g matches dropdown option g+1, because option 0 is the select prompt.
    /// </summary>
    public Dictionary<int, Dictionary<string, string>> asset_arr;
    public static AssetsDetails thisObject;
    private List<string> options_;

    public string asset_id, others_asset_val, others_asset_name_val, cash_val,
        plot_area_val, gen_plot_name, txt_plot_name, plot_value_val;
    /// <summary>
    /// These hold the values read during the last submit. rad_val names the chosen kind and must
    /// already be cash, land or others when asset_screen_flag is from_view, because the toggles are
    /// not read in that mode.
    /// </summary>
    public string plot_ownership_val, plot_irrigation_val, pig_cnt_val,
        others_units_val, others_value_val, others_ownership_val, rad_val;
    /// <summary>
    /// If profile_asset_id is empty, a profile save inserts a new row; otherwise it updates the row
    /// with that id. edit_asset_id preselects the matching dropdown entry. helper1 clears both.
    /// </summary>
    public string profile_asset_id, edit_asset_id;
    private int t;


    [Header("Labels For Multilingual")]
    public GameObject lbl_assetdtls;
    public GameObject lbl_mandatory;
    public GameObject lbl_cash;
    public GameObject lbl_land;
    public GameObject lbl_other;

    [Header("       *Cash")]
    public GameObject lbl_amount;
    public GameObject cash_btn_submit;
    public GameObject cash_btn_cancel;
    public GameObject lbl_errenteramount;

    [Header("       *Land")]
    public GameObject lbl_shedname;
    public GameObject lbl_shedcapcity;
    public GameObject lbl_noofpigs;
    public GameObject lbl_shedvalue;
    public GameObject shed_lbl_ownership;
    public GameObject shed_lbl_own;
    public GameObject shed_lbl_rentlease;
    public GameObject lbl_watersource;
    public GameObject lbl_tapwater;
    public GameObject lbl_manual;
    public GameObject land_btn_submit;
    public GameObject land_btn_cancel;
    public GameObject lbl_errenterarea;
    public GameObject lbl_errentervalue;


    [Header("       *Others")]
    public GameObject lbl_asset;
    public GameObject lbl_assetname;
    public GameObject lbl_unit;
    public GameObject other_lbl_acre;
    public GameObject other_lbl_value;
    public GameObject other_lbl_ownership;
    public GameObject other_lbl_own;
    public GameObject other_lbl_rentlease;
    public GameObject other_btn_submit;
    public GameObject other_btn_cancel;
    public GameObject lbl_errenterasset;
    public GameObject lbl_errenterassetname;
    public GameObject lbl_errenterunits;
    public GameObject lbl_errentervalueother;


    [Header("       *PopUps Button")]
    public GameObject pop_btn_yes;
    public GameObject pop_btn_no;
    public GameObject can_btn_yes;
    public GameObject can_btn_no;
    public GameObject cncl_btn_ok;
    public GameObject lcnt_btn_ok;


    /// <summary>
    /// form_name must be set before language_display is called, so that this form's labels are the
    /// ones translated.
    /// </summary>
    public void assetDetailsPageLanguage()
    {
        PostJSON.thisObject.form_name = "frm_asset";
        PostJSON.thisObject.language_display();
    }

    /// <summary>
    /// Doubles each single quote so the text can sit inside a quoted SQL literal, and returns null
    /// unchanged. Only the asset name passes through it.
    /// </summary>
    private static string sql_escape(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }

    /// <summary>
    /// Reads and checks the fields of the chosen kind into the local strings, which line up with
    /// the dp2_profile_asset columns. When nothing fails, it saves according to profile_game_flag
    /// and opens the matching popup.
    /// </summary>
    private void assetsDetails()
    {
        string _iddp1_asset = string.Empty, _asset_name = string.Empty, _area = string.Empty,
            _ownership = string.Empty, _value = string.Empty, _piglet_capacity = string.Empty,
            _watersource = string.Empty;

        // In from_view mode the toggles are skipped and rad_val keeps the value it was given
        // beforehand.
        if (Newpostjson.thisObject.asset_screen_flag != "from_view")
        {
            rad_val = main_asset_toggles.GetComponent<ToggleGroup>().ActiveToggles().FirstOrDefault().name;
        }
        // Each check adds one to err_cnt and none of them stop early, so every failing field shows
        // its message in the same pass.
        int err_cnt = 0;
        string short_name_ = string.Empty;
        switch (rad_val)
        {
            case "cash":
                // Cash and land use the fixed asset ids 5 and 1, the same two ids that
                // addAssets_in_List leaves out of the dropdown.
                _iddp1_asset = "5";

                cash_val = cash_value.GetComponent<InputField>().text;
                if (cash_val == string.Empty)
                {
                    err_cnt = err_cnt + 1;
                    show_error_text(cash_value_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["enter_value"]);
                }
                else if (double.Parse(cash_val) == 0)
                {
                    // Cash is parsed as a double, so an entry such as 0.00 is also rejected as
                    // zero.
                    err_cnt = err_cnt + 1;
                    show_error_text(cash_value_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["invalid_value"]);
                }
                // Cash does not use these columns, so they get filler values.
                _area = "0";
                _value = cash_val;
                _ownership = "-";
                _watersource = "0";
                _piglet_capacity = "0";
                break;

            case "land":
                _iddp1_asset = "1";
                txt_plot_name = plot_name.GetComponent<InputField>().text;
                _asset_name = txt_plot_name;
                if (txt_plot_name == string.Empty)
                {
                    err_cnt = err_cnt + 1;
                    // An empty name also occurs when getplotname found four or more sheds and left
                    // the field blank.
                    show_error_text(plotname_error_text, PostJSON.thisObject.popup_msgs["buy_sell"]["max_plot"]);
                }
                plot_area_val = plot_area.GetComponent<InputField>().text;
                _area = plot_area_val;
                // The area entry is also stored as piglet_capacity.
                _piglet_capacity = _area;
                if (plot_area_val == string.Empty)
                {
                    err_cnt = err_cnt + 1;
                    show_error_text(plot_area_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["enter_area"]);
                }
                else if (int.Parse(plot_area_val) == 0)
                {
                    err_cnt = err_cnt + 1;
                    show_error_text(plot_area_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["invalid_area"]);
                }
                else if (int.Parse(plot_area_val) > 15)
                {
                    // The area must be a whole number from 1 to 15. For example, 15 passes and 16
                    // shows the capacity message.
                    err_cnt = err_cnt + 1;
                    show_error_text(plot_area_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["capicity_limit"]);
                }
                plot_value_val = plot_value.GetComponent<InputField>().text;
                _value = plot_value_val;
                if (plot_value_val == string.Empty)
                {
                    err_cnt = err_cnt + 1;
                    show_error_text(plot_value_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["enter_value"]);
                }
                else if (int.Parse(plot_value_val) == 0)
                {
                    err_cnt = err_cnt + 1;
                    show_error_text(plot_value_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["invalid_value"]);
                }
                // Any active toggle not named Own is stored as Rent/lease. Below, the irrigation
                // toggle named irrigated gives 1 and any other gives 0.
                plot_ownership_val = plot_ownership_toggle.GetComponent<ToggleGroup>().ActiveToggles().FirstOrDefault().name == "Own" ? "Own" : "Rent/lease";
                _ownership = plot_ownership_val;
                plot_irrigation_val = plot_irrigation_toggle.GetComponent<ToggleGroup>().ActiveToggles().FirstOrDefault().name == "irrigated" ? "1" : "0";
                _watersource = plot_irrigation_val;
                break;

            case "others":
                others_asset_val = others_asset.GetComponent<Dropdown>().value.ToString();
                others_asset_name_val = others_asset_name.GetComponent<InputField>().text;
                _asset_name = others_asset_name_val;
                // Dropdown value 0 is the select prompt, so no asset is chosen and short_name_
                // stays empty.
                if (others_asset_val == "0")
                {
                    err_cnt = err_cnt + 1;
                    show_error_text(others_asset_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["select_assets"]);
                }
                else
                {
                    // For example, dropdown value 3 reads asset_arr[2]. The index string in
                    // others_asset_val is then replaced by that row's asset_id.
                    short_name_ = asset_arr[(others_asset.GetComponent<Dropdown>().value - 1)]["short_name"];
                    others_asset_val = asset_arr[(others_asset.GetComponent<Dropdown>().value - 1)]["asset_id"];
                    _iddp1_asset = others_asset_val;
                }
                if (others_asset_name_val == string.Empty)
                {
                    err_cnt = err_cnt + 1;
                    show_error_text(others_asset_name_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["asset_name"]);
                }
                others_units_val = others_units.GetComponent<InputField>().text;
                _area = others_units_val;
                if (others_units_val == string.Empty)
                {
                    // Units may be left empty only when the asset's short_name is cash. Jewels get
                    // weight wording, and every other case, including no selection, gets units
                    // wording.
                    if (short_name_ != "cash")
                    {
                        err_cnt = err_cnt + 1;
                        show_error_text(others_unit_err_txt,"Please enter "+ ((short_name_ == "jewels") ? "weight" : "units") + ".");
                        show_error_text(others_unit_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["pls_enter"] + ((short_name_ == "jewels") ? PostJSON.thisObject.popup_msgs["buy_sell"]["pls_weight"] : PostJSON.thisObject.popup_msgs["buy_sell"]["pls_units"]));
                    }
                }
                else if (int.Parse(others_units_val) == 0)
                {
                    err_cnt = err_cnt + 1;
                    show_error_text(others_unit_err_txt, "Invalid " + ((short_name_ == "jewels") ? "weight" : "units") + " .");
                    show_error_text(others_unit_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["pls_invalid"] + " " + ((short_name_ == "jewels") ? PostJSON.thisObject.popup_msgs["buy_sell"]["pls_weight"] : PostJSON.thisObject.popup_msgs["buy_sell"]["pls_units"]));
                }
                others_value_val = others_value.GetComponent<InputField>().text;
                _value = others_value_val;
                if (others_value_val == string.Empty)
                {
                    err_cnt = err_cnt + 1;
                    show_error_text(others_value_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["enter_value"]);
                }
                else if (int.Parse(others_value_val) == 0)
                {
                    err_cnt = err_cnt + 1;
                    show_error_text(others_value_err_txt, PostJSON.thisObject.popup_msgs["buy_sell"]["invalid_value"]);
                }
                others_ownership_val = others_ownership_toggle.GetComponent<ToggleGroup>().ActiveToggles().FirstOrDefault().name == "Own" ? "Own" : "Rent/lease";
                _ownership = others_ownership_val;
                // Other assets have no water source or piglet capacity, so both get filler zeros.
                _watersource = "0";
                _piglet_capacity = "0";

                break;
        }
        if (err_cnt == 0)
        {
            // With an empty flag, or with a flag not named in the branches below, nothing is saved
            // and no popup opens.
            if (Newpostjson.thisObject.profile_game_flag != string.Empty)
            {
                if (Newpostjson.thisObject.profile_game_flag == "profile" || Newpostjson.thisObject.profile_game_flag == "profile_edit")
                {
                    int result_ = 0;
                    // An empty profile_asset_id means a new entry, so the row is inserted.
                    // Otherwise the stored row with that id is overwritten.
                    if (profile_asset_id == string.Empty)
                    {
                        // Looks up the player's profile id, which the new asset row needs as its
                        // parent key.
                        string q_get_player_profile = "select iddp2_player_profile player_profile_id from dp2_player_profile where iddp2_players = '" + PostJSON.thisObject.PLAYER_ID + "'";
                        var res_arr_player_profile = SqliteManager.thisObject.getrow(q_get_player_profile);

                        // _area, _ownership and _watersource are quoted, while _value and
                        // _piglet_capacity go in unquoted, so those two must hold numeric text.
                        // Both dates get the same timestamp in yyyy-MM-dd HH:mm:ss format.
                        string q_insert_in_profile_asset = "INSERT INTO dp2_profile_asset (iddp2_player_profile,iddp1_asset,asset_name,area,"
                            + "value,piglet_capacity,ownership,watersource,is_active,created_date,modified_date,iddp2_players)"
                            + "VALUES (" + res_arr_player_profile["player_profile_id"] + "," + _iddp1_asset + ",'" + sql_escape(_asset_name) + "','" + _area + "'," + _value + "," + _piglet_capacity
                            + ",'" + _ownership + "','" + _watersource + "',1,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                            + "'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + PostJSON.thisObject.PLAYER_ID + "');";

                        result_ = SqliteManager.thisObject.insertquery(q_insert_in_profile_asset);
                    }
                    else
                    {
                        // An update keeps created_date and rewrites only modified_date.
                        string q_update_profile_asset = "UPDATE dp2_profile_asset SET iddp1_asset = " + _iddp1_asset + ",asset_name = '" + sql_escape(_asset_name) + "',area = '" + _area + "',value = " + _value + ",piglet_capacity = " + _piglet_capacity + ", "
                            + "ownership = '" + _ownership + "',watersource = '" + _watersource + "', "
                            + "modified_date = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE iddp2_profile_asset = "+ profile_asset_id + ";";
                        result_ = SqliteManager.thisObject.insertquery(q_update_profile_asset);
                    }
                    // A positive return from insertquery counts as success. Otherwise no popup
                    // opens and the entries stay in the form.
                    if (result_ > 0)
                    {
                        // When the form was opened from the view screen, its own popup is used,
                        // and from_view_ok closes the form and refreshes that view.
                        if (Newpostjson.thisObject.asset_screen_flag != "from_view")
                        {
                            thisObject.PopUpBox.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                            thisObject.PopUpBox.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["login_scene"]["asset_1"];
                            thisObject.PopUpBox.SetActive(true);
                        }
                        else
                        {
                            thisObject.from_view_popup.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                            thisObject.from_view_popup.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["login_scene"]["asset_4"];
                            thisObject.from_view_popup.SetActive(true);
                        }
                    }
                }
                else if (Newpostjson.thisObject.profile_game_flag == "newgame" || Newpostjson.thisObject.profile_game_flag == "game")
                {
                    // In newgame and game modes nothing is written locally. The popup opens
                    // straight after the post call returns.
                    PostJSON.thisObject.Post_AssetsDetail_jsonTo_server();
                    thisObject.PopUpBox.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                    thisObject.PopUpBox.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["login_scene"]["asset_1"];
                    thisObject.PopUpBox.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Awake runs before Start and OnEnable, so thisObject is set before any other method uses it.
    /// </summary>
    private void Awake()
    {
        thisObject = this;
    }

    /// <summary>
    /// OnEnable runs on every activation, so portrait orientation and translated labels are applied
    /// again each time the form is shown.
    /// </summary>
    void OnEnable()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        assetDetailsPageLanguage();

    }
    /// <summary>
    /// Prepares a fresh entry: it suggests the next shed name, clears both ids so the next profile
    /// save inserts, refills the dropdown and hides error labels. edit_asset_id is cleared before
    /// addAssets_in_List runs, so no earlier entry gets preselected.
    /// </summary>
    public void helper1()
    {
            getplotname();
            profile_asset_id = edit_asset_id = string.Empty;
            addAssets_in_List();
            remove_errors();
    }
      
    /// <summary>
    /// Counts the player's active profile assets whose asset short_name is shed, and writes the
    /// next suggested name into the plot name field and gen_plot_name.
    /// </summary>
    public void getplotname()
    {
        string q_check_shed_exits = @"select ifnull(count(*),0) cnt from dp2_profile_asset pa 
inner join dp2_player_profile pp on pp.`iddp2_player_profile` = pa.`iddp2_player_profile` and pp.`iddp2_players` = '" + PostJSON.thisObject.PLAYER_ID + @"' and pa.`is_active` = 1
inner join dp1_asset a on a.`iddp1_asset` = pa.`iddp1_asset` and a.`short_name` = 'shed'
group by a.`iddp1_asset`";
        var res_ = SqliteManager.thisObject.getrow(q_check_shed_exits);

        // If no row comes back, Count is 0 and the shed count is taken as 0.
        int shed_cnt = res_.Count > 0 ? int.Parse(res_["cnt"]) : 0;
        int _no = shed_cnt+1;
        // For example, 2 sheds give _no 3 and the name Shed 3. With 4 sheds, _no is 5 and the name
        // is empty, which the land check then rejects.
        string name = _no < 5 ? "Shed "+_no.ToString() :string.Empty;
        gen_plot_name = name;
         plot_name.GetComponent<InputField>().text = name;

    }
    /// <summary>
    /// In profile_edit mode helper1 is skipped at start, so the ids and field values set for the
    /// edit are not cleared.
    /// </summary>
    void Start()
    {
        if (Newpostjson.thisObject.profile_game_flag != "profile_edit")
        {
            helper1();
        }


    }
    /// <summary>
    /// Builds the other-asset dropdown in the current language, with every active asset except shed
    /// and cash in display_order, and selects edit_asset_id's entry when one is set.
    /// </summary>
    public void addAssets_in_List()
    {
        string q_get_select = "select p.message from dp1_popup_messages p where p.situation1 = 'select' and p.situation2 = 'select' and p.is_active = 1 and p.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "'";
        var res_arr_select = SqliteManager.thisObject.getrow(q_get_select);

        string q_get_asset = "select a.iddp1_asset asset_id,ml.lang_text asset,a.short_name,ml1.lang_text unit "
            + "from dp1_asset a "
            + "inner join dp1_mastertable_language ml on ml.master_id = a.iddp1_asset and ml.master_table = 'assets' and ml.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' "
            + "inner join dp1_mastertable_language ml1 on  ml1.master_id = a.iddp1_asset and ml1.master_table = 'asset_units' and ml1.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' "
            + " where a.is_active = 1 and a.iddp1_asset not in (1,5) " // 1 for shed , 5 for cash
            + " order by a.display_order asc";

        asset_arr = SqliteManager.thisObject.getallrows(q_get_asset);
        // The prompt text comes first, so option i+1 is asset_arr[i].
        options_ = new List<string>()
            {
                res_arr_select["message"]
            };
        #region edit asset 
        int _index = 0;
        string _caption = string.Empty;
        #endregion
        for (int g = 0; g < asset_arr.Count; g++)
        {
            options_.Add(asset_arr[g]["asset"]);

            #region edit asset 
            // If no row matches, _index stays 0 and the prompt remains selected.
            if (thisObject.edit_asset_id != string.Empty && thisObject.edit_asset_id == asset_arr[g]["asset_id"])
            {
                _index = g + 1;
                _caption = asset_arr[g]["asset"];
            }
            #endregion
        }


        others_asset.GetComponent<Dropdown>().ClearOptions();
        others_asset.GetComponent<Dropdown>().AddOptions(options_);
        #region edit asset 
        // Both the value and the caption text are set, so the shown caption matches the chosen
        // asset.
        if (thisObject.edit_asset_id != string.Empty)
        {
            thisObject.others_asset.GetComponent<Dropdown>().value = _index;
            thisObject.others_asset.GetComponent<Dropdown>().captionText.text = _caption;
        }

        #endregion

        // The fonts are applied after the options are added.
        others_asset.GetComponent<Dropdown>().captionText.font = PostJSON.thisObject.get_font();
        others_asset.GetComponent<Dropdown>().itemText.font = PostJSON.thisObject.get_font();


    }
    void Update()
    {
    }

    GameObject[] err_txt_arr;
    /// <summary>
    /// FindGameObjectsWithTag returns only active objects, so this hides the error labels that are
    /// currently shown. Both the Text component and the object are turned off, and show_error_text
    /// turns both back on.
    /// </summary>
    public void remove_errors()
    {
        err_txt_arr = GameObject.FindGameObjectsWithTag("as_err_text");
        for (int i = 0; i < err_txt_arr.Length; i++)
        {
            err_txt_arr[i].GetComponent<Text>().enabled = false;
            err_txt_arr[i].SetActive(false);
        }
    }

    /// <summary>
    /// Closes or resets the form according to the mode. The from_view check comes first, so it wins
    /// over the profile flags. Any other combination does nothing.
    /// </summary>
    public void cancel()
    {
        if (Newpostjson.thisObject.asset_screen_flag != string.Empty && Newpostjson.thisObject.asset_screen_flag == "from_view")
        {
            gameObject.SetActive(false);
            persnal_info_.thisObject.assetDetails();
        }
       
        else if (Newpostjson.thisObject.profile_game_flag != string.Empty && Newpostjson.thisObject.profile_game_flag == "profile")
        {
            reset();
            Newpostjson.thisObject.getlacnt_fromserver();
        }
        else if (Newpostjson.thisObject.profile_game_flag != string.Empty && Newpostjson.thisObject.profile_game_flag == "game")
        {
            gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Shows msg on the given label in yellow, using the current language's font. Both the Text
    /// component and the object are enabled, matching what remove_errors turns off.
    /// </summary>
    public void show_error_text(GameObject text, string msg)
    {
        text.GetComponent<Text>().text = msg;
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        text.GetComponent<Text>().color = Color.yellow;
        text.GetComponent<Text>().font = PostJSON.thisObject.get_font();

    }

    /// <summary>
    /// Old errors are hidden before validation, so only this attempt's messages remain visible.
    /// </summary>
    public void submit_button()
    {
        remove_errors();
        assetsDetails();
    }

    /// <summary>
    /// When a real asset is chosen, shows its unit, switches the label to weight for jewels or to
    /// unit otherwise, and stores its asset_id. The prompt entry clears the unit and restores the
    /// unit label.
    /// </summary>
    public void show_unitsName_Land_irrigatedOrNot()
    {
        if (others_asset.GetComponent<Dropdown>().value > 0)
        {

            string short_name_ = asset_arr[(others_asset.GetComponent<Dropdown>().value - 1)]["short_name"];
            UnitNameText.GetComponent<Text>().text = "" + asset_arr[(others_asset.GetComponent<Dropdown>().value - 1)]["unit"];
            UnitNameText.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            units_name_text.GetComponent<Text>().text = short_name_ == "jewels" ? PostJSON.thisObject.popup_msgs["weight"]["weight"] : PostJSON.thisObject.popup_msgs["unit"]["unit"];
            asset_id = asset_arr[(others_asset.GetComponent<Dropdown>().value - 1)]["asset_id"];

        }
        else
        {
            UnitNameText.GetComponent<Text>().text = string.Empty;
            units_name_text.GetComponent<Text>().font = PostJSON.thisObject.get_font();
            units_name_text.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["unit"]["unit"];
        }
    }
    /// <summary>
    /// Hides the cancel popup and shows the main menu canvas.
    /// </summary>
    public void cancel_yes_button()
    {
        cancel_popup.SetActive(false);
        PostJSON.thisObject.main_menuCamvas.SetActive(true);
    }
    public void cancel_no_button()
    {
        cancel_popup.SetActive(false);

    }
    /// <summary>
    /// The plot name is refilled first because reset does not clear plot_name. After a shed is
    /// saved, the count rises and the next name follows, for example Shed 2 after Shed 1.
    /// </summary>
    public void yes_button()
    {
        getplotname();
        PopUpBox.SetActive(false);
        reset();
    }
    /// <summary>
    /// For each toggle group, turns on the first Toggle found beneath it in hierarchy order. It
    /// then returns the dropdown to its prompt and empties the text inputs, except the plot name.
    /// </summary>
    public void reset()
    {
        

        plot_ownership_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>()[0].isOn = true;

        plot_irrigation_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>()[0].isOn = true;

        others_ownership_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>()[0].isOn = true;

        main_asset_toggles.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>()[0].isOn = true;

        others_asset.GetComponent<Dropdown>().value = 0;
        others_asset_name.GetComponent<InputField>().text = string.Empty;
        others_units.GetComponent<InputField>().text = string.Empty;
        others_value.GetComponent<InputField>().text = string.Empty;
        plot_area.GetComponent<InputField>().text = string.Empty;
        plot_value.GetComponent<InputField>().text = string.Empty;
        cash_value.GetComponent<InputField>().text = string.Empty;


    }
    public void lacnt_okbutton()
    {
        lacnt_popup.SetActive(false);
    }
    /// <summary>
    /// In profile mode it clears the form and reloads data from the server. In newgame mode it
    /// moves on to the fattening scene. Other flags leave the popup open.
    /// </summary>
    public void no_button()
    {
        if (Newpostjson.thisObject.profile_game_flag != string.Empty && Newpostjson.thisObject.profile_game_flag == "profile")
        {
            reset();
            PopUpBox.SetActive(false);
            Newpostjson.thisObject.getlacnt_fromserver();
        }
        else if (Newpostjson.thisObject.profile_game_flag != string.Empty && Newpostjson.thisObject.profile_game_flag == "newgame")
        {
            SceneManager.LoadScene("fattening_scene");
           
        }

    }

    /// <summary>
    /// Shows msg on the label for two seconds and then hides it again. As an IEnumerator, it runs
    /// only when started with StartCoroutine.
    /// </summary>
    IEnumerator delay(GameObject text, string msg)
    {
        text.GetComponent<Text>().text = msg;
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        yield return new WaitForSeconds(2);
        text.SetActive(false);
        text.GetComponent<Text>().enabled = false;
    }

    public void main_asset_change(GameObject rd)
    {
        // The toggle passes its own GameObject, and that object's name picks the panel.
        main_asset_change_helper(rd.name);
    }

    public void main_asset_change_helper(string name)
    {

        // Only one of the three panels is left active. A name other than the three cases leaves
        // the panels as they are.
        switch (name)
        {
            case "cash":
                cash_elements.SetActive(true);
                land_elements.SetActive(false);
                other_asset_elements.SetActive(false);
                break;

            case "land":
                cash_elements.SetActive(false);
                land_elements.SetActive(true);
                other_asset_elements.SetActive(false);
                break;

            case "others":
                cash_elements.SetActive(false);
                land_elements.SetActive(false);
                other_asset_elements.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Closes the popup and this form, then asks persnal_info_ to rebuild its asset details so that
    /// the saved change appears.
    /// </summary>
    public void from_view_ok()
    {
        thisObject.from_view_popup.SetActive(false);
        gameObject.SetActive(false);
        persnal_info_.thisObject.assetDetails();
    }
}
