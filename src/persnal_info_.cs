/*
 * Runs the profile screens of a Unity UI. It switches canvases between the main menu, personal
 * info, family member details and asset profile, sets screen orientation to match, and passes
 * server requests to Newpostjson. Asset add, edit and delete and cash changes read a value or id
 * from the UI, set shared flags on Newpostjson and AssetsDetails, and then call a Newpostjson
 * method. A delete keeps its id in delete_asset_id from asset_delete until the confirm popup is
 * answered. Two serializable classes follow: a registration payload filled from Register's current
 * values when it is created, and a server reply holder.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Random = UnityEngine.Random;
using UnityEngine.Networking;
using SimpleJSON;
using Mono.Data.Sqlite;


public class persnal_info_ : MonoBehaviour
{

    public GameObject mainmenu_canvas, family_basic_info_form, family_member_detail_canvas, persnal_info_canvas, asset_profile_canvas;
    public GameObject add_reduce_cash_canvas, asset_adding_canvas, asset_confirm_canvas, msg_popup_canvas, cash_amt;
    public GameObject btn_add_land;
    public GameObject[] asset_land_rows, asset_others_rows;
    public GameObject err_amt_lbl;
    public Family_basic_info f_b_i;
    /// <summary>
    /// Static handle set in Awake; if several instances wake, the last one wins. msg_popup_ok
    /// reaches the asset canvas through it.
    /// </summary>
    public static persnal_info_ thisObject;
    /// <summary>
    /// Either "add" or "reduce", set by add_cash or reduce_cash and read by save_add_reduce_cash.
    /// Any value other than "add" makes the amount negative.
    /// </summary>
    public string add_reduce_flag;
    /// <summary>
    /// Asset id waiting for confirmation. It is empty when no deletion is pending and is cleared by
    /// asset_confirm_no, which also runs after a confirmed delete.
    /// </summary>
    public string delete_asset_id;

    void Awake()
    {
        thisObject = this;
    }

    void OnEnable()
    {
        // Portrait is used only when this object's name equals persnal_info_canvas's name; every
        // other object switches to landscape.
        if(this.name == persnal_info_canvas.name)
            Screen.orientation = ScreenOrientation.Portrait;
        else
            Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    // Start is called before the first frame update
    void Start()
    {
        delete_asset_id = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void familybasic_info()
    {
        Newpostjson.thisObject.familyBasicinfo_for_profile_From_server();
    }

    public void family_membersDetails()
    {
        // The loading image is shown and the portrait canvas hidden before the request, so nothing
        // stale stays on screen while it runs.
        Newpostjson.thisObject.loadingImage.SetActive(true);
        persnal_info_canvas.SetActive(false);
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Newpostjson.thisObject.familymemberDetail_profile_From_server();
        
    }

    // to return from family member details
    public void family_memberdetail_canvas_bck_buttton()
    {
        family_member_detail_canvas.SetActive(false);
        persnal_info_canvas.SetActive(true);
        // Going back restores portrait, because family_membersDetails switched to landscape.
        Screen.orientation = ScreenOrientation.Portrait;
    }
    public void bck_btn()
    {
        persnal_info_canvas.SetActive(false);
        mainmenu_canvas.SetActive(true);
    }

    public void fm_edit(GameObject txt)
    {
        family_member_detail_canvas.SetActive(false);
        persnal_info_canvas.SetActive(false);
        PostJSON.thisObject.family_details_Canvas.SetActive(true);
        // The education list is filled before the member's edit data is requested by the id held
        // in the clicked Text.
        familyDetails.thisObject.addEducationList();
        Newpostjson.thisObject.get_pfmedit_fromServer(txt.GetComponent<Text>().text);
    }

    public void asset_delete(GameObject txt)
    {
        // Child index 1 of the confirm canvas must carry the Text. Its font and message come from
        // PostJSON's lookup under "login_scene" and "asset_list_1".
        asset_confirm_canvas.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
        asset_confirm_canvas.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["login_scene"]["asset_list_1"];
        asset_confirm_canvas.SetActive(true);
        delete_asset_id = txt.GetComponent<Text>().text;
    }

    public void msg_popup_ok()
    {
        msg_popup_canvas.SetActive(false);
        // The asset canvas is closed and then reopened through assetDetails, so the list is
        // fetched again from the server.
        thisObject.asset_profile_canvas.SetActive(false);
        assetDetails();
    }

    public void asset_confirm_yes()
    {
        Newpostjson.thisObject.delete_asset(delete_asset_id);
        // The id is passed to delete_asset first; this call then clears it and closes the popup.
        asset_confirm_no();
    }

    public void asset_confirm_no()
    {
        delete_asset_id = string.Empty;
        asset_confirm_canvas.SetActive(false);
    }

    public void asset_edit(GameObject txt)
    {
        asset_adding_canvas.SetActive(true);
        // The clicked Text's parent decides the form. A parent named "plot_name" opens the land
        // fields; any other parent opens the other-asset fields.
        if(txt.transform.parent.name == "plot_name")
        {
            AssetsDetails.thisObject.land_elements.SetActive(true);
            AssetsDetails.thisObject.other_asset_elements.SetActive(false);
        }
        else
        {
            AssetsDetails.thisObject.land_elements.SetActive(false);
            AssetsDetails.thisObject.other_asset_elements.SetActive(true);
        }
        // "from_view" with "profile_edit" marks an edit started from the asset list; asset_add
        // sets "profile" instead.
        Newpostjson.thisObject.asset_screen_flag = "from_view";
        Newpostjson.thisObject.profile_game_flag = "profile_edit";
        asset_profile_canvas.SetActive(false);
        AssetsDetails.thisObject.mand_notes.SetActive(false);
        Newpostjson.thisObject.loadingImage.SetActive(true);
        AssetsDetails.thisObject.main_asset_toggles.SetActive(false);
        Newpostjson.thisObject.get_assetedit_fromServer(txt.GetComponent<Text>().text);
    }

    public void asset_add(string asset_name)
    {
        Newpostjson.thisObject.asset_screen_flag = "from_view";
        Newpostjson.thisObject.profile_game_flag = "profile";
        asset_profile_canvas.SetActive(false);
        asset_adding_canvas.SetActive(true);
        AssetsDetails.thisObject.helper1();
        AssetsDetails.thisObject.mand_notes.SetActive(false);
        // The form is reset to defaults for the chosen type. For "land", area and value are
        // cleared, the first ownership and irrigation toggles are set, main toggle index 1 is set,
        // and rad_val becomes "land". For "other", main toggle index 2 is set and rad_val becomes
        // "others". Any other name skips the reset.
        if(asset_name == "land")
        {
            AssetsDetails.thisObject.land_elements.SetActive(true);
            AssetsDetails.thisObject.other_asset_elements.SetActive(false);

            AssetsDetails.thisObject.plot_area.GetComponent<InputField>().text = string.Empty;
            AssetsDetails.thisObject.plot_value.GetComponent<InputField>().text = string.Empty;
            Toggle[] tgs1 = AssetsDetails.thisObject.plot_ownership_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>();
            tgs1[0].isOn = true;
            Toggle[] tgs2 = AssetsDetails.thisObject.plot_irrigation_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>();
            tgs2[0].isOn = true;
            // Passing true includes inactive toggles, so indices 1 and 2 count hidden children
            // too.
            Toggle[] tgs3 = AssetsDetails.thisObject.main_asset_toggles.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>(true);
            tgs3[1].isOn = true;
            AssetsDetails.thisObject.rad_val = "land";
        }
        else if(asset_name == "other")
        {
            AssetsDetails.thisObject.land_elements.SetActive(false);
            AssetsDetails.thisObject.other_asset_elements.SetActive(true);
            Toggle[] tgs1 = AssetsDetails.thisObject.others_ownership_toggle.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>();
            tgs1[0].isOn = true;

            AssetsDetails.thisObject.others_asset.GetComponent<Dropdown>().value = 0;
            AssetsDetails.thisObject.others_asset_name.GetComponent<InputField>().text = string.Empty;
            AssetsDetails.thisObject.others_units.GetComponent<InputField>().text = string.Empty;
            AssetsDetails.thisObject.others_value.GetComponent<InputField>().text = string.Empty;
            Toggle[] tgs3 = AssetsDetails.thisObject.main_asset_toggles.GetComponent<ToggleGroup>().GetComponentsInChildren<Toggle>(true);
            tgs3[2].isOn = true;
            AssetsDetails.thisObject.rad_val = "others";
        }
        // The type selector is hidden in both branches, so the type cannot be changed once the
        // form opens.
        AssetsDetails.thisObject.main_asset_toggles.SetActive(false);
    }

    public void assetDetails()
    {
        Newpostjson.thisObject.loadingImage.SetActive(true);
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Newpostjson.thisObject.assetDetails_profile_From_server();
    }

    public void add_cash()
    {
        add_reduce_cash_canvas.SetActive(true);
        add_reduce_flag = "add";
    }

    public void reduce_cash()
    {
        add_reduce_cash_canvas.SetActive(true);
        add_reduce_flag = "reduce";
    }

    public void cancel_add_reduce_cash(GameObject txt_amt)
    {
        txt_amt.GetComponent<InputField>().text = string.Empty;
        add_reduce_cash_canvas.SetActive(false);
    }

    public void save_add_reduce_cash(GameObject txt_amt)
    {
        string amt = txt_amt.GetComponent<InputField>().text;
        err_amt_lbl.GetComponent<Text>().enabled = false;
        // Only empty text shows the error. Any other text is sent as it is.
        if(amt == string.Empty)
        {
            err_amt_lbl.GetComponent<Text>().enabled = true;
        }
        else
        {
            add_reduce_cash_canvas.SetActive(false);
            Newpostjson.thisObject.loadingImage.SetActive(true);
            // For example, "500" entered after reduce_cash is sent as "-500". On the error path
            // the canvas stays open with its text kept.
            if(add_reduce_flag != "add")
                amt = "-" + amt;
            Newpostjson.thisObject.add_cash_from_profile(amt);
            txt_amt.GetComponent<InputField>().text = string.Empty;
        }
    }

    // to return from asset details
    public void assetdetail_canvas_bck_buttton()
    {
        asset_profile_canvas.SetActive(false);
        persnal_info_canvas.SetActive(true);
        // Portrait is restored because assetDetails switched to landscape.
        Screen.orientation = ScreenOrientation.Portrait;
    }
}

//main registration information prefab section
[System.Serializable]
public class RegristerDetails
{
    /// <summary>
    /// Every initializer reads Register.thisObject when an instance is created, so
    /// Register.thisObject must be set by then. The values are copied at that moment; Language,
    /// State and gender are turned into text with ToString.
    /// </summary>
    public string name = Register.thisObject.Name;
    public string mobile = Register.thisObject.Mobile_numb;
    public string email = Register.thisObject.Email;
    public string dob = Register.thisObject.Dob;
    public string age = Register.thisObject.Or_Age;
    public string password = Register.thisObject.Password;
    public string confirmPasswrd = Register.thisObject.PasswordConformation;
    public string username = Register.thisObject.User_id;
    public string language_id = Register.thisObject.Language.ToString();
    public string state_id = Register.thisObject.State.ToString();
    public string gender = Register.thisObject.gender.ToString();
    public string agro_zone = Register.thisObject.agro_zone;
}

/// <summary>
/// Serializable holder for a server reply, with status, table name, message and player id all kept
/// as strings.
/// </summary>
[System.Serializable]
public class Response
{
    public string status;
    public string table_name;
    public string message;
    public string player_id;
}
