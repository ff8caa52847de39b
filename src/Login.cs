/*
 * Handles the offline login form and routes the player after a successful login. It checks that
 * both fields are filled, then looks the credentials up in the local SQLite player table. On
 * success it stores the player's identity in PostJSON.thisObject and PlayerPrefs and opens the
 * setup screen that the saved progress calls for. On failure it separates three cases: a wrong
 * password, an unknown name on a device that has other players, and an empty player table, which
 * goes straight to online login. Update sends Tab and Return into the same flow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Mono.Data.Sqlite;

public class Login : MonoBehaviour
{

    [HideInInspector]
    public string userName;                       //player given username in login
    [HideInInspector]
    public string Password;                       //player given password in login
    public string[] lines;
    /// <summary>
    /// Set in Awake so other scripts can reach the login form; a second instance would overwrite
    /// it.
    /// </summary>
    public static Login thisObject;
    public Hashtable hashtable;
    public GameObject LogingCanvas;
    public GameObject canvas_forgotpwd;
    public GameObject canvas_onlinelogin;
    public GameObject canvas_general;

    public GameObject username;
    public GameObject error_text_1;
    public GameObject password;
    public GameObject error_text_2;
    public GameObject HomePage;
    [Header("Labels For Multilingual")]
    public GameObject lbl_username;
    public GameObject lbd_pwd;
    public GameObject lbl_btn_login;
    public GameObject lbl_btn_cancel;
    public GameObject lbl_bbtn_fpwd;
    public GameObject lbl_errenterusername;
    public GameObject lbl_errenterpassword;
    public GameObject lbl_errorinvaliduserpwd;

    public void Awake()
    {
        thisObject = this;
    }

    /// <summary>
    /// Clears and hides only the two field errors; the invalid-credential label is left as it is.
    /// </summary>
    public void remove_errors()
    {
        error_text_1.GetComponent<Text>().text = string.Empty;
        error_text_1.GetComponent<Text>().enabled = false;
        error_text_1.SetActive(false);

        error_text_2.GetComponent<Text>().text = string.Empty;
        error_text_2.GetComponent<Text>().enabled = false;
        error_text_2.SetActive(false);
    }

    /// <summary>
    /// Shows msg on the given label in yellow; the same helper serves the field errors and the
    /// invalid-credential label.
    /// </summary>
    public void show_error_text(GameObject text, string msg)
    {
        text.GetComponent<Text>().text = msg;
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        text.GetComponent<Text>().color = Color.yellow;
    }

    public void reset_details()
    {
        username.GetComponent<InputField>().text = string.Empty;
        password.GetComponent<InputField>().text = string.Empty;
    }

    /// <summary>
    /// Reads both fields and flags each empty one with its own localized message; the database is
    /// queried only when both hold text. The first query returns the id of an active player whose
    /// lower-cased name matches and whose stored password equals the Base64 of the UTF-8 password,
    /// else 0. Single quotes in the name are doubled so they stay inside the SQL literal, e.g.
    /// "O'Neil" becomes 'o''neil'.
    /// </summary>
    public void LoginDetails()
    {
        userName = username.GetComponent<InputField>().text;
        Password = password.GetComponent<InputField>().text;
        bool valid_1 = false;
        bool valid_2 = false;

        if (userName != string.Empty)
        {
            valid_1 = true;
        }
        else
        {
            show_error_text(error_text_1, PostJSON.thisObject.getText("frm_login", "labels", "lbl_errenterusername"));
        }


        if (Password != string.Empty)
        {
            valid_2 = true;
        }
        else
        {
            show_error_text(error_text_2, PostJSON.thisObject.getText("frm_login", "labels", "lbl_errenterpassword"));
        }

        if (valid_1 && valid_2)
        {
            string sql = "SELECT case COUNT(iddp2_players) " +
                    "when 0 " +
                    "then 0 else iddp2_players " +
                    "end  id " +
                    "FROM dp2_players " +
                    "WHERE is_active = 1 " +
                    "and lower(username)='" + userName.ToLower().Replace("'", "''") + "' " +
                    "AND password ='" + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Password)) + "' ";

            Dictionary<string, string> dt = SqliteManager.thisObject.getrow(sql);
            // The COUNT aggregate makes this query yield one row, with id 0 when nothing matches,
            // so "id" is expected to be present.
            int iddp2_player = int.Parse(dt["id"]);

            if (iddp2_player > 0)
            {
                reset_details();

                string sql_1 = "select * from dp2_players where iddp2_players = '" + iddp2_player + "' and is_active = 1";
                Dictionary<string, string> dt_1 = SqliteManager.thisObject.getrow(sql_1);

                // With no active profile the CASE forces no_members to 0, so family_members_flag
                // below is then always "no".
                string sql_2 = "SELECT COUNT(*) cnt,case COUNT(*) when 0 then 0 else no_members end no_members FROM dp2_player_profile WHERE iddp2_players = '" + iddp2_player + "' AND is_active = 1";
                Dictionary<string, string> dt_2 = SqliteManager.thisObject.getrow(sql_2);

                // Counts the member records filled in across the player's active profiles, paired
                // with the profile's declared member count.
                string sql_3 = "SELECT COUNT(fm.`iddp2_profile_members`) cnt,IFNULL(ff.`no_members`,0) no_members FROM " +
                    "dp2_profile_members fm INNER JOIN dp2_player_profile ff ON ff.`iddp2_player_profile` = fm.`iddp2_player_profile` AND ff.`iddp2_players` = '"
                    + iddp2_player + "' AND ff.`is_active` = 1";
                Dictionary<string, string> dt_3 = SqliteManager.thisObject.getrow(sql_3);

                // The group by makes this return no row when the player has no shed asset; the
                // Count check below treats an empty result as 0.
                string sql_4 = "select ifnull(count(*),0) cnt from dp2_profile_asset pa " +
                    " inner join dp2_player_profile pp on pp.`iddp2_player_profile` = pa.`iddp2_player_profile` and pp.`iddp2_players` = '" + iddp2_player + "' and pa.`is_active` = 1" +
                    " inner join dp1_asset a on a.`iddp1_asset` = pa.`iddp1_asset` and a.`short_name` = 'shed' group by a.`iddp1_asset`";
                Dictionary<string, string> dt_4 = SqliteManager.thisObject.getrow(sql_4);
                int shed_cnt = dt_4.Count > 0 ? int.Parse(dt_4["cnt"]) : 0;
                string shed_flag = shed_cnt > 0 ? "yes" : "no";

                string sql_5 = "select ifnull(count(*),0) cnt from dp2_profile_asset pa inner join dp2_player_profile pp on pp.`iddp2_player_profile` = pa.`iddp2_player_profile` and pp.`iddp2_players` = '" + iddp2_player + "' and pa.`is_active` = 1 inner join dp1_asset a on a.`iddp1_asset` = pa.`iddp1_asset` and a.`short_name` = 'cash' group by a.`iddp1_asset`";
                Dictionary<string, string> dt_5 = SqliteManager.thisObject.getrow(sql_5);
                int cash_cnt = dt_5.Count > 0 ? int.Parse(dt_5["cnt"]) : 0;
                string cash_flag = cash_cnt > 0 ? "yes" : "no";

                string profile_flag = int.Parse(dt_2["cnt"]) > 0 ? "yes" : "no";
                // Members count as complete only when the filled-in count string equals the
                // declared count and that count is above zero; e.g. "3" of 3 gives "yes", while
                // "2" of 3 or "0" of 0 gives "no".
                string family_members_flag = (dt_3["cnt"] == dt_2["no_members"] && int.Parse(dt_2["no_members"]) > 0) ? "yes" : "no";

                PostJSON.thisObject.loginCavas.SetActive(false);

                // Gender code "1" maps to male, "0" to female, and any other value to others.
                PostJSON.thisObject.gender = dt_1["gender"] == "1" ? "male" : dt_1["gender"] == "0" ? "female" : "others";
                PlayerPrefs.SetString("gender", PostJSON.thisObject.gender);
                PlayerPrefs.SetString("player_name", dt_1["name"]);
                PostJSON.thisObject.PLAYER_ID = iddp2_player.ToString();
                PlayerPrefs.SetString("player_id", PostJSON.thisObject.PLAYER_ID);
                PlayerPrefs.SetInt("login_id", 1);

                PostJSON.thisObject.actual_count_of_familymembers = int.Parse(dt_2["no_members"]);
                PostJSON.thisObject.total_familyDetailsForms_filled_up = int.Parse(dt_3["cnt"]);

                PostJSON.thisObject.game_level = dt_1["game_level"];

                // A complete profile and complete members lead to the main menu when both a shed
                // and a cash asset exist, and to asset entry otherwise. A profile with incomplete
                // members leads to member details, and no profile leads to basic info. A "yes"
                // member flag already means the two counts are equal, so the >= test holds
                // whenever that flag does.
                if (profile_flag == "yes" && family_members_flag == "yes" && PostJSON.thisObject.total_familyDetailsForms_filled_up >= PostJSON.thisObject.actual_count_of_familymembers)
                {
                    if (shed_flag == "yes" && cash_flag == "yes")
                    {
                        PostJSON.thisObject.main_menuCamvas.SetActive(true);
                    }
                    else
                    {
                        Newpostjson.thisObject.profile_game_flag = "profile";
                        PostJSON.thisObject.asset_detail_canvas.SetActive(true);
                    }
                }
                else if (profile_flag == "yes" && family_members_flag == "no")
                {
                    Newpostjson.thisObject.profile_game_flag = "profile";
                    PostJSON.thisObject.family_details_Canvas.SetActive(true);
                    // The language is applied after activation, by setting form_name and then
                    // calling language_display.
                    familyDetailsPageLanguage();
                }
                else if (profile_flag == "no" && family_members_flag == "no")
                {
                    Newpostjson.thisObject.profile_game_flag = "profile";
                    PostJSON.thisObject.family_basic_info_canvas.SetActive(true);
                    familyBasicInfoPageLanguage();
                }
            }
            else
            {

                // A second lookup by name alone separates a wrong password, where an active user
                // exists, from an unknown user.
                string sql_2 = "select case COUNT(iddp2_players) when 0 then 0 else iddp2_players end  id from dp2_players where lower(username) ='" + userName.ToLower().Replace("'", "''") + "' and is_active = 1";
                Dictionary<string, string> dt_2 = SqliteManager.thisObject.getrow(sql_2);
                int id = int.Parse(dt_2["id"]);
                if (id > 0)
                {
                    show_error_text(lbl_errorinvaliduserpwd, PostJSON.thisObject.getText("frm_login", "labels", "lbl_errorinvaliduserpwd"));
                }
                else
                {

                    string all_rows = "select * from dp2_players";
                    Dictionary<int, Dictionary<string, string>> dt_rows = SqliteManager.thisObject.getallrows(all_rows);
                    // With no local players at all the online login starts at once; otherwise the
                    // popup's second child shows the localized re_register message.
                    if (dt_rows.Count == 0)
                    {
                        online_ok();
                    }
                    else
                    {
                        canvas_onlinelogin.SetActive(true);
                        canvas_onlinelogin.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["login_scene"]["re_register"];
                        canvas_onlinelogin.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
                    }
                }
            }
        }



    }

    public void general_ok()
    {
        canvas_general.SetActive(false);
    }

    /// <summary>
    /// Tries a server login with the name and password captured last; only LAN or carrier
    /// reachability counts as online, and the loading image is turned on before
    /// PostJSON.thisObject.datalogin is called. When offline, it closes the re-register popup,
    /// shows the invalid-credential error, and opens the general popup with the no-internet
    /// message.
    /// </summary>
    public void online_ok()
    {
        remove_errors();
        bool internet_is_Available;
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                internet_is_Available = true;
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                internet_is_Available = true;
                break;
            default:
                internet_is_Available = false;
                break;
        }

        if (internet_is_Available)
        {
            Newpostjson.thisObject.loadingImage.SetActive(true);
            PostJSON.thisObject.datalogin(userName, Password);
        }
        else
        {
            online_cancel();
            canvas_general.SetActive(true);
            canvas_general.transform.GetChild(1).GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["no_internet"]["no_internet"];
            canvas_general.transform.GetChild(1).GetComponent<Text>().font = PostJSON.thisObject.get_font();
        }
    }

    public void online_cancel()
    {
        canvas_onlinelogin.SetActive(false);
        show_error_text(lbl_errorinvaliduserpwd, PostJSON.thisObject.getText("frm_login", "labels", "lbl_errorinvaliduserpwd"));
    }

    /// <summary>
    /// Tab in the name field moves focus to the password field. The Return check runs before the
    /// fields are re-read, so it uses the values captured in the previous frame, and both must be
    /// non-empty for Return to log in.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab) && username.GetComponent<InputField>().isFocused)
        {
            password.GetComponent<InputField>().Select();
        }

        if (Input.GetKeyDown(KeyCode.Return) && Password != string.Empty && userName != string.Empty)
        {
            LoginDetails();
        }
        userName = username.GetComponent<InputField>().text;
        Password = password.GetComponent<InputField>().text;
    }

    /// <summary>
    /// Old field errors are cleared first, so only the current problems show.
    /// </summary>
    public void loginButton()
    {
        remove_errors();
        LoginDetails();
    }

    /// <summary>
    /// Coroutine form of show_error_text without the colour change: it shows msg for two seconds
    /// and then hides the label again. It must be run with StartCoroutine.
    /// </summary>
    public IEnumerator delay(GameObject text, string msg)
    {
        text.GetComponent<Text>().text = msg;
        text.GetComponent<Text>().enabled = true;
        text.SetActive(true);
        yield return new WaitForSeconds(2f);
        text.SetActive(false);
        text.GetComponent<Text>().enabled = false;
    }

    public void cancel_button()
    {
        reset_details();
        remove_errors();
        LogingCanvas.SetActive(false);
        this.HomePage.SetActive(true);
    }

    public void forgot_button()
    {
        LogingCanvas.SetActive(false);
        canvas_forgotpwd.SetActive(true);
        Forgotpwd.thisObject.clear_fields();
    }

    /// <summary>
    /// Both helpers select a form by name and then let PostJSON.thisObject.language_display apply
    /// its strings, so form_name must be set first.
    /// </summary>
    public void familyBasicInfoPageLanguage()
    {
        PostJSON.thisObject.form_name = "frm_familyinfo";
        PostJSON.thisObject.language_display();
    }

    public void familyDetailsPageLanguage()
    {
        PostJSON.thisObject.form_name = "frm_familymem";
        PostJSON.thisObject.language_display();
    }

}
