/*
 * Runs the family basic-info form. Start fills the expense-level dropdown from popup messages and,
 * in "profile" mode, loads social-category and rural/urban options from SQLite, keeping English
 * copies of both lists. Submitting validates the inputs and turns each selection into a stored
 * value. It then updates this player's dp2_player_profile row, or inserts one if none exists, and
 * shows a confirmation popup. Its OK button closes the form and opens either the family-details
 * canvas or the personal-info canvas, depending on the shared profile_game_flag. Other scripts
 * reach this component through the static thisObject, which is set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Data;

public class Family_basic_info : MonoBehaviour
{
    /*====FamliyBasicInfo====*/
    public GameObject familyHead;
    public GameObject monthly_expenses;
    public GameObject family_head_toggle;
    
    public GameObject error_text_1;
    public GameObject error_text_2;
    public GameObject error_text_3;
    public GameObject error_text_4;
    public GameObject error_text_5;
    public GameObject ru_err_txt;
    public GameObject aadhar_err_txt;
    public GameObject no_of_member;
    public GameObject cancel_btn;
    public GameObject socialCategory;
    public GameObject asc;
    public GameObject rural_urban;
    public GameObject aadhar;
    public GameObject bank_account;
    public GameObject bank_name;
    public GameObject bank_branch;
    public GameObject Im_head;
    [HideInInspector] public string FamilyHead;
    [HideInInspector] public string No_of_members;
    [HideInInspector] public string Asc;
    /// <summary>
    /// Dropdown index of the expense level; 0 is the prompt entry, and 1 to 3 match the three
    /// ranges in expnsLevelList.
    /// </summary>
    [HideInInspector] int Asc_;
    [HideInInspector] public string SocialCategory;
    /// <summary>
    /// Dropdown index of the social category; 0 is the prompt, so index n maps to row n-1 of
    /// caste_arr_eng.
    /// </summary>
    [HideInInspector] int SocialCategory_;
    /// <summary>
    /// Dropdown index of rural/urban; 0 is the prompt, so index n maps to row n-1 of rural_arr_eng.
    /// </summary>
    [HideInInspector] int rural_urban_val;
    [HideInInspector] public bool Rural;
    [HideInInspector] public bool Urban;
    [HideInInspector] public string Rural_urban;
    [HideInInspector] public string aadhar_val;
    [HideInInspector] public string bank_acc_val;
    [HideInInspector] public string bank_name_val;
    [HideInInspector] public string bank_branch_val;
    public int family_head_toggle_val;
    /*====FamliyBasicInfo====*/

    public static Family_basic_info thisObject;
    /// <summary>
    /// Filled in Start with the objects tagged "fbi_err_text", and cleared by remove_errors before
    /// each submit.
    /// </summary>
    GameObject[] err_txt_arr;
    public GameObject ok_pop_up;
    public GameObject family_basic_info_canvas;
    public GameObject family_details_Canvas;

    [Header("Labels For Multilingual")]
    public GameObject lbl_fmlyinfo;
    public GameObject lbl_head;
    public GameObject lbl_fmlymem;
    public GameObject lbl_fmlyhead;
    public GameObject lbl_noofmem;
    public GameObject lbl_explevels;
    public GameObject lbl_monthlyexp;
    public GameObject lbl_socialcat;
    public GameObject lbl_ruralurb;
    public GameObject lbl_aadharno;
    public GameObject lbl_bnkact;
    public GameObject lbl_bnkname;
    public GameObject lbl_bnkbrch;
    public GameObject btn_submit;
    public GameObject btn_cancel;
    public GameObject lbl_errenterfamilyhead;
    public GameObject lbl_errentermemno;
    public GameObject lbl_errenterexplevel;
    public GameObject lbl_errentersocialcat;
    public GameObject lbl_errenterruralurban;
    public GameObject lbl_permonth;
    public GameObject lbl_perfamily;
    public GameObject lbl_err_aadhar;
    /* Database table query Local data storage */
    public Dictionary<int, Dictionary<string, string>> caste_arr;
    public Dictionary<int, Dictionary<string, string>> rural_arr;
    /// <summary>
    /// The same caste rows as caste_arr, read with language id '1'. Submit stores names from this
    /// list instead of the names shown in the dropdown.
    /// </summary>
    public Dictionary<int, Dictionary<string, string>> caste_arr_eng;
    public Dictionary<int, Dictionary<string, string>> rural_arr_eng;
    private string exOpt0, exOpt1, exOpt2, exOpt3;
    /// <summary>
    /// Entry 0 is the localized "select" prompt, and entries 1 to 3 are the expense ranges, so each
    /// list position equals the index that submit and calc_monthly_expenses switch on.
    /// </summary>
    public List<string> expnsLevelList = new List<string> { };

    private void Awake()
    {
        thisObject = this;
    }
    private void OnEnable()
    {
        // Runs on every enable, so the screen is forced to portrait and the labels are reloaded in
        // the current language each time the panel reopens.
        Screen.orientation = ScreenOrientation.Portrait;
        LanguageCall();
    }
    // Start is called before the first frame update
    void Start()
    {
        exOpt0 = PostJSON.thisObject.popup_msgs["select"]["select"];
        // Each range label joins its bounds with the localized minus sign; for example "500" + "-"
        // + "600" gives "500-600". Submit compares against this text.
        exOpt1 = "500" + PostJSON.thisObject.popup_msgs["expns_lvl"]["minus_sign"] + "600";
        exOpt2 = "800" + PostJSON.thisObject.popup_msgs["expns_lvl"]["minus_sign"] + "900";
        exOpt3 = "1400" + PostJSON.thisObject.popup_msgs["expns_lvl"]["minus_sign"] + "1500";

        expnsLevelList = new List<string> {
            exOpt0, 
            exOpt1, 
            exOpt2, 
            exOpt3 
        };

        asc.GetComponent<Dropdown>().captionText.font = PostJSON.thisObject.get_font();
        asc.GetComponent<Dropdown>().itemText.font = PostJSON.thisObject.get_font();

        asc.GetComponent<Dropdown>().ClearOptions();

        asc.GetComponent<Dropdown>().AddOptions(expnsLevelList);

        ok_pop_up.SetActive(false);
        // FindGameObjectsWithTag returns only active objects, so any error text that is inactive
        // when Start runs is never cleared by remove_errors.
        err_txt_arr = GameObject.FindGameObjectsWithTag("fbi_err_text");

        if (Newpostjson.thisObject.profile_game_flag == "profile")
        {
            // The caste and rural/urban dropdowns and their English lists are loaded only in this
            // branch.
            addcaste_rural();
            cancel_btn.GetComponent<Button>().enabled = false;
            // Setting the scale to zero hides the cancel button in first-time profile mode, and
            // disabling the Button also blocks clicks.
            cancel_btn.GetComponent<Button>().transform.localScale = new Vector3(0, 0, 0);
            asc.GetComponent<Dropdown>().captionText.text = PostJSON.thisObject.popup_msgs["select"]["select"];
            // The family head field starts with the saved player name.
            thisObject.familyHead.GetComponent<InputField>().text = PlayerPrefs.GetString("player_name");
        }
        else
        {
            // Outside first-time profile mode the member count cannot be edited. Cancel is
            // re-enabled only for "profile_edit", where the saved values are filled in again now
            // that the expense levels are listed.
            no_of_member.GetComponent<InputField>().readOnly = true;
            if (Newpostjson.thisObject.profile_game_flag == "profile_edit")
            {
                cancel_btn.GetComponent<Button>().enabled = true;
                Newpostjson.thisObject.familyBasicinfo_for_profile_From_server();
            }
        }
    }
    /// <summary>
    /// Builds both localized dropdowns, each with the "select" prompt as option 0 and the active
    /// rows in query order after it. It then reads the same two tables again with language id '1'
    /// into caste_arr_eng and rural_arr_eng. Submit pairs dropdown index n with row n-1 of the
    /// English lists, so both queries must return rows in the same order.
    /// </summary>
    public void addcaste_rural()
    {
        //caste

        Dictionary<string, string> popup_msgs = SqliteManager.thisObject.getrow("select p.message from dp1_popup_messages p where p.situation1 = 'select' and p.situation2 = 'select' and p.is_active = 1 and " +
            "p.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "'");
        string post_data = "SELECT   master_id caste_id, lang_text caste_name FROM dp1_mastertable_language ml inner join dp1_caste c on c.iddp1_caste = ml.master_id and c.is_active = 1 where ml.master_table='caste' and ml.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' and ml.is_active = 1;";
        caste_arr = SqliteManager.thisObject.getallrows(post_data);
        List<string> caste_name = new List<string>();

        // Option 0 is always the prompt, which is why a selected index of 0 means nothing was
        // chosen.
        caste_name.Add(popup_msgs["message"]);

        if (caste_arr.Count > 0)
        {
            for (int i = 0; i < caste_arr.Count; i++)
            {
                caste_name.Add(caste_arr[i]["caste_name"]);
            }
        }

        socialCategory.GetComponent<Dropdown>().ClearOptions();
        socialCategory.GetComponent<Dropdown>().AddOptions(caste_name);

        //rural urban

        string post_data1 = "SELECT   master_id rural_id, lang_text ru_name FROM dp1_mastertable_language ml inner join dp1_rural_urban c on c.iddp1_rural_urban = ml.master_id and c.is_active = 1 where ml.master_table='rural_urban' and ml.iddp1_languages = '" + PostJSON.thisObject.gbl_lang_id + "' and ml.is_active = 1;";
        rural_arr = SqliteManager.thisObject.getallrows(post_data1);
        List<string> rural_urban_name = new List<string>();

        rural_urban_name.Add(popup_msgs["message"]);

        if (rural_arr.Count > 0)
        {
            for (int i = 0; i < rural_arr.Count; i++)
            {
                rural_urban_name.Add(rural_arr[i]["ru_name"]);
            }
        }

        rural_urban.GetComponent<Dropdown>().ClearOptions();
        rural_urban.GetComponent<Dropdown>().AddOptions(rural_urban_name);

        socialCategory.GetComponent<Dropdown>().captionText.font = PostJSON.thisObject.get_font();
        socialCategory.GetComponent<Dropdown>().itemText.font = PostJSON.thisObject.get_font();

        rural_urban.GetComponent<Dropdown>().captionText.font = PostJSON.thisObject.get_font();
        rural_urban.GetComponent<Dropdown>().itemText.font = PostJSON.thisObject.get_font();


        string post_data2 = "SELECT   master_id caste_id, lang_text caste_name FROM dp1_mastertable_language ml inner join dp1_caste c on c.iddp1_caste = ml.master_id and c.is_active = 1 where ml.master_table='caste' and ml.iddp1_languages = '1' and ml.is_active = 1;";
        caste_arr_eng = SqliteManager.thisObject.getallrows(post_data2);
        
        string post_data3 = "SELECT   master_id rural_id, lang_text ru_name FROM dp1_mastertable_language ml inner join dp1_rural_urban c on c.iddp1_rural_urban = ml.master_id and c.is_active = 1 where ml.master_table='rural_urban' and ml.iddp1_languages = '1' and ml.is_active = 1;";
        rural_arr_eng = SqliteManager.thisObject.getallrows(post_data3);
    }
    /// <summary>
    /// Clears popups, error texts and fields, then returns to the personal-info canvas and
    /// deactivates this form.
    /// </summary>
    public void cancel()
    {
        ok_pop_up.SetActive(false);
        remove_errors();
        reset_fields();
        family_details_Canvas.SetActive(false);
        MainMenu.thisObject.persnal_info_canvas.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets only the family head, member count, expense level and social category. The
    /// rural/urban, Aadhar and bank fields keep their values.
    /// </summary>
    public void reset_fields()
    {
        familyHead.GetComponent<InputField>().text = string.Empty;
        no_of_member.GetComponent<InputField>().text = string.Empty;
        asc.GetComponent<Dropdown>().value = 0;
        socialCategory.GetComponent<Dropdown>().value = 0;
    }

    /// <summary>
    /// Doubles single quotes so values can sit inside quoted SQL literals; for example "it's"
    /// becomes "it''s". A null input is returned as null.
    /// </summary>
    static string sql_escape(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }

    /// <summary>
    /// Reads every field, flags each missing required value with its error text, and counts the
    /// failures in err. The database is written only when err stays 0. Aadhar and the bank fields
    /// are optional.
    /// </summary>
    void family_basi_info()
    {
        
        int err = 0;
        FamilyHead = familyHead.GetComponent<InputField>().text;
        No_of_members = no_of_member.GetComponent<InputField>().text;
        aadhar_val = aadhar.GetComponent<InputField>().text;
        bank_acc_val = bank_account.GetComponent<InputField>().text;
        bank_name_val = bank_name.GetComponent<InputField>().text;
        bank_branch_val = bank_branch.GetComponent<InputField>().text;
        Asc_ = asc.GetComponent<Dropdown>().value;
        SocialCategory_ = socialCategory.GetComponent<Dropdown>().value;
        rural_urban_val = rural_urban.GetComponent<Dropdown>().value;

        if (FamilyHead == string.Empty)
        {
            err += 1;
            show_error_text(error_text_1, "Please enter family head.");
        }
        if (No_of_members == string.Empty)
        {
            err += 1;
            show_error_text(error_text_2, "Please enter no of members.");
        }
        else
        {            
            // The member count is saved to PlayerPrefs as soon as the field is non-empty, even if
            // other checks fail later. int.Parse requires the text to be an integer.
            PlayerPrefs.SetInt("No_of_member", int.Parse(No_of_members));        
        }
        if (Asc_ == 0)
        {
            err += 1;
            show_error_text(error_text_3, "Please select expense level.");
        }
        else if (Asc_ != 0)
        {
            // Converts the selected range label to its stored code. For example, index 2 shows
            // "800-900" and becomes "II". A label matching none of the listed forms is stored as
            // its own text.
            Asc = asc.GetComponent<Dropdown>().options[Asc_].text;

            if (Asc == "500&600" || Asc == "500-600")
            {
                Asc = "I";
            }
            else if (Asc == "800&900" || Asc == "800-900")
            {
                Asc = "II";
            }
            else if (Asc == "1400&1500" || Asc == "1400-1500")
            {
                Asc = "III";
            }
        }

        if (SocialCategory_ == 0)
        {
            err += 1;
            show_error_text(error_text_4, "Please select social category.");
        }
        else if (SocialCategory_ != 0)
        {
            SocialCategory = socialCategory.GetComponent<Dropdown>().options[SocialCategory_].text;
            // The localized name read just above is replaced by the English name at the same
            // position, so social_category is stored in English whatever language is shown.
            SocialCategory = caste_arr_eng[SocialCategory_ - 1]["caste_name"];
        }
        if (rural_urban_val == 0)
        {
            err += 1;
            show_error_text(ru_err_txt, "Please select rural/urban.");
        }
        else if (rural_urban_val != 0)
        {
            Rural_urban = rural_urban.GetComponent<Dropdown>().options[rural_urban_val].text;
            // As with social category, rural_urban is stored as the English name at the same
            // position, not as the text shown.
            Rural_urban = rural_arr_eng[rural_urban_val - 1]["ru_name"];
        }

        // An empty Aadhar passes. Any other value must be exactly 12 characters long; only the
        // length is checked.
        if (aadhar_val != string.Empty && aadhar_val.Length != 12)
        {
            err += 1;
            show_error_text(aadhar_err_txt, "Aadhar must be 12 digits.");
        }

        // Uses the name of the first active toggle in the group: "Im_head" gives 1 and any other
        // name gives 0. This relies on a toggle being on, because FirstOrDefault returns null for
        // an empty group.
        string toggleObject = family_head_toggle.GetComponent<ToggleGroup>().ActiveToggles().FirstOrDefault().name;
        if (toggleObject == "Im_head")
        {
            family_head_toggle_val = 1;
        }
        else
        {
            family_head_toggle_val = 0;
        }

        if (err == 0)
        {
            
            // Looks for an existing profile row for this player to decide between update and
            // insert.
            string family_exist_id = "select iddp2_player_profile player_profile_id from dp2_player_profile where iddp2_players = '" + PostJSON.thisObject.PLAYER_ID + "'";
            Dictionary<string, string> family_data = SqliteManager.thisObject.getrow(family_exist_id);


            if (family_data.Count > 0)
            {

                // The update rewrites every edited column except no_members, so an existing
                // profile keeps its stored member count.
                string update_query = "update dp2_player_profile set family_head='" + sql_escape(FamilyHead) + "',family_head_toggle=" + family_head_toggle_val +",[asc]='" + sql_escape(Asc) + "',social_category='" + sql_escape(SocialCategory) + "',rural_urban='" + sql_escape(Rural_urban) + "',aadhar_no='" + sql_escape(aadhar_val) +
                                        "',bankaccount_no='" + sql_escape(bank_acc_val) + "',bank_name='" + sql_escape(bank_name_val) + "',bank_branch='" + sql_escape(bank_branch_val) + "',modified_date='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where iddp2_player_profile=" + family_data["player_profile_id"];
                SqliteManager.thisObject.insertquery(update_query);
                ok_pop_up.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                ok_pop_up.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["login_scene"]["basic_info"];
                ok_pop_up.SetActive(true);
            }
            else
            {

                // New rows are named 'Profile - 1', marked active, and given the same timestamp
                // for both created and modified dates.
                string qry = "INSERT INTO dp2_player_profile" +
                                    " (iddp2_players,profile_name,family_head,family_head_toggle,no_members,[asc],social_category,rural_urban,aadhar_no,bankaccount_no,bank_name,bank_branch,is_active,created_date,modified_date)" +
                                    "VALUES " +
                                    "(" + PostJSON.thisObject.PLAYER_ID + ",'Profile - 1','" + sql_escape(FamilyHead) + "'," + family_head_toggle_val + "," + int.Parse(No_of_members) + ",'" + sql_escape(Asc) + "','" + sql_escape(SocialCategory) + "','" + sql_escape(Rural_urban) + "','" + sql_escape(aadhar_val) + "','" + sql_escape(bank_acc_val) + "','" + sql_escape(bank_name_val) + "','" + sql_escape(bank_branch_val) + "',1,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
                int id = SqliteManager.thisObject.insertquery(qry);

                // A positive id from insertquery counts as success. Only then are the family
                // member count and the family_basic_info_id flag recorded.
                if (id > 0)
                {
                    PostJSON.thisObject.actual_count_of_familymembers = int.Parse(No_of_members);
                    ok_pop_up.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                    ok_pop_up.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["login_scene"]["basic_info"];
                    ok_pop_up.SetActive(true);

                    PlayerPrefs.SetInt("family_basic_info_id", 1);
                }
            }


        }
    }

    /// <summary>
    /// The submit button handler. It hides earlier error texts first, so only errors from this
    /// attempt stay visible.
    /// </summary>
    public void submitbutton()
    {
        remove_errors();
        family_basi_info();
    }


    //handle all error messages
    IEnumerator delay(GameObject text, string msg)
    {
        text.GetComponent<Text>().text = msg;
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        yield return new WaitForSeconds(2f);
        text.SetActive(false);
        text.GetComponent<Text>().enabled = false;
    }

    public void remove_errors()
    {
        for (int i = 0; i < err_txt_arr.Length; i++)
        {
            err_txt_arr[i].GetComponent<Text>().enabled=false;
        }
    }

    /// <summary>
    /// Shows the existing text object in yellow. The msg argument is not written to the text.
    /// </summary>
    public void show_error_text(GameObject text, string msg)
    {
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        text.GetComponent<Text>().color = Color.yellow;
    }
    public void head_toggle()
    {
        if (Im_head.GetComponent<Toggle>().isOn == true)
        {
            familyHead.GetComponent<InputField>().text = PlayerPrefs.GetString("player_name");
        }
        else
        {
            familyHead.GetComponent<InputField>().text = string.Empty;
        }
    }
    /// <summary>
    /// Handler for the confirmation popup's OK button. First-time profile entry continues to family
    /// details; every other mode returns to the personal-info canvas.
    /// </summary>
    public void btn_ok()
    {
        ok_pop_up.SetActive(false);
        reset_fields();
        family_basic_info_canvas.SetActive(false);
        if (Newpostjson.thisObject.profile_game_flag == "profile")
        {
            family_details_Canvas.SetActive(true);
        }
        else
        {
            MainMenu.thisObject.persnal_info_canvas.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the monthly expense range for the family: member count times the bounds of the chosen
    /// level. For example, 4 members at level 2 give "3200 - 3600". The field stays empty when the
    /// count is blank or no level is chosen.
    /// </summary>
    public void calc_monthly_expenses()
    {
        string no_mem = no_of_member.GetComponent<InputField>().text;
        Asc_ = asc.GetComponent<Dropdown>().value;

        monthly_expenses.GetComponent<InputField>().text = string.Empty;

        if (no_mem.Trim() != string.Empty)
        {
            // The count is parsed with int.Parse, so non-blank text must be an integer.
            int members = int.Parse(no_mem);

            switch (Asc_)
            {
                case 1:
                    int a = members * 500;
                    int b = members * 600;
                    monthly_expenses.GetComponent<InputField>().text = a.ToString() + " - " + b.ToString();
                    break;
                case 2:
                    a = members * 800;
                    b = members * 900;
                    monthly_expenses.GetComponent<InputField>().text = a.ToString() + " - " + b.ToString();
                    break;
                case 3:
                    a = members * 1400;
                    b = members * 1500;
                    monthly_expenses.GetComponent<InputField>().text = a.ToString() + " - " + b.ToString();
                    break;
                default:
                    monthly_expenses.GetComponent<InputField>().text = string.Empty;
                    break;
            }
        }
    }

    /// <summary>
    /// Sets the form name that PostJSON uses to look up this screen's labels before it redraws them
    /// in the current language.
    /// </summary>
    public void LanguageCall()
    {
        PostJSON.thisObject.form_name = "frm_familyinfo";
        PostJSON.thisObject.language_display();
    }
}
