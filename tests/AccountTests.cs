/*
 * Drives the game's account screens through Play.Do command strings, which open a screen, type
 * into a field, pick a dropdown entry or call a method. It then checks which screens are shown,
 * what their labels say, PlayerPrefs and rows of the local tables. Registration and the
 * fresh-machine login run against a server from Play.Server; its address goes to Play.Open and it
 * is stopped in a finally block. The other tests open with no address and use only local rows.
 * Each test calls Play.Open first, and rows inserted by LocalPlayer or by hand go in after it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AccountTests
{
    /// <summary>
    /// Register.username takes the display name, which the fresh-machine test reads back as the
    /// name column "Ravi Kumar". user_id takes the login username, and language and state are
    /// picked at index 1.
    /// </summary>
    static void FillRegister(string user, string email, string mobile)
    {
        Play.Do("call HomePage.HomePage_regristerButton",
            "type Register.username Ravi Kumar", "type Register.mobile_numb " + mobile, "type Register.email " + email,
            "type Register.or_Age 30", "type Register.password secret1", "type Register.passwordConformation secret1",
            "type Register.user_id " + user, "pick Register.language 1", "pick Register.state 1");
    }

    /// <summary>A player "asha" (password secret1) already on this machine, as a download would leave it.</summary>
    static void LocalPlayer()
    {
        // PLAYER_ID 7 is what the login tests expect. The password column holds the string the
        // register test expects stored for secret1. With no profile rows yet, logging in leads to
        // Family_basic_info.
        SqliteManager.thisObject.insertquery("insert into dp2_players (iddp2_players, name, gender, username, password, game_level, is_active) values (7, 'Asha', '0', 'asha', 'c2VjcmV0MQ==', 1, 1)");
    }

    static void LogIn(string user, string password)
    {
        // Opens Login directly rather than through the home page, so it can be called again after
        // a login has moved to another screen.
        Play.Do("open Login", "type Login.username " + user, "type Login.password " + password, "call Login.loginButton");
    }

    static string Text(GameObject g) { return g.GetComponent<Text>().text; }

    /// <summary>
    /// activeSelf is the object's own flag, so a screen counts as shown even when a parent is
    /// inactive.
    /// </summary>
    static bool Shown(MonoBehaviour m) { return m.gameObject.activeSelf; }

    [Fact]
    public void Register_stores_the_player_under_the_servers_id_and_refuses_a_taken_username()
    {
        var server = Play.Server();
        try
        {
            Play.Open("http://127.0.0.1:" + server.Port);
            FillRegister("ravi", "ravi@example.com", "9876543210");
            // Opening the zone map and pressing back must close it without choosing a zone.
            Play.Do("open Agromap", "call Agromap.back_click");
            Assert.False(Shown(Agromap.thisObject));
            // The third map image (index 2) sets the zone label to zone_3 and closes the map.
            Play.Do("open Agromap", "call Agromap.map_click Agromap.map_images.2");
            Assert.Equal("zone_3", Text(Register.thisObject.lbl_zone_name));
            Assert.False(Shown(Agromap.thisObject));
            // The OK popup must stay hidden until the server has answered the submit.
            Assert.False(Register.thisObject.ok_pop_up.activeSelf);
            Play.Do("call Register.submit_Regrister_Details_to_server");
            // The submit does not finish at once, so the test polls. regriste_id turning to 1
            // marks the server's answer, and the local row is stored under that id.
            Play.Until(() => PlayerPrefs.GetInt("regriste_id") == 1);
            var row = Play.Row("select * from dp2_players where username = 'ravi'");
            Assert.Equal("1", row["iddp2_players"]);
            Assert.Equal("c2VjcmV0MQ==", row["password"]);
            Assert.True(Register.thisObject.ok_pop_up.activeSelf);
            // The chosen zone must also reach the server's data file.
            Assert.Contains("zone_3", File.ReadAllText(server.DataFile));

            Play.Do("call Register.btn_ok");
            Assert.True(Shown(HomePage.thisObject));
            // RAVI differs from the stored ravi only in case, while the email and mobile are new.
            // Since it is refused, the taken-username check ignores case.
            FillRegister("RAVI", "other@example.com", "9876500000");
            Play.Do("call Register.submit_Regrister_Details_to_server");
            Play.Until(() => Text(Register.thisObject.error_text_6) == "Username already exists");
            Play.NoErrors();
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void Register_shows_an_error_for_each_bad_field_and_clears_them_when_mended()
    {
        Play.Open();
        // Name, language and state are left empty, the mobile has 5 digits, the email has no
        // domain and the two passwords differ. One submit therefore fills seven error labels with
        // their keys.
        Play.Do("call HomePage.HomePage_regristerButton", "type Register.mobile_numb 98765", "type Register.email ravi@", "type Register.or_Age 30",
            "type Register.user_id ravi", "type Register.password abc", "type Register.passwordConformation abd",
            "call Register.submit_Regrister_Details_to_server");
        var r = Register.thisObject;
        Assert.Equal("lbl_errentername", Text(r.error_text_1));
        Assert.Equal("lbl_err_mobile_1", Text(r.error_text_2));
        Assert.Equal("lbl_err_mail_1", Text(r.error_text_3));
        Assert.Equal("lbl_err_pwd_1", Text(r.error_text_7));
        Assert.Equal("lbl_errentercnfpassword", Text(r.error_text_8));
        Assert.Equal("lbl_errenterlang", Text(r.error_text_9));
        Assert.Equal("lbl_errenterstate", Text(r.error_text_10));
        // A number with a country code gives a second mobile error, different from the
        // short-number one, and an age of "-" gives the age error.
        Play.Do("type Register.mobile_numb +919876543210", "type Register.or_Age -", "call Register.submit_Regrister_Details_to_server");
        Assert.Equal(new[] { "lbl_err_mobile_2", "lbl_err_age_1" }, new[] { Text(r.error_text_2), Text(r.age_error_txt) });

        // Fixing the name, mobile, email and age hides their labels. The password error stays,
        // though, and no player row is written.
        Play.Do("type Register.username Ravi", "type Register.mobile_numb 9876543210", "type Register.email ravi@example.com", "type Register.or_Age 30",
            "call Register.submit_Regrister_Details_to_server");
        Assert.False(r.error_text_1.activeSelf || r.error_text_2.activeSelf || r.error_text_3.activeSelf);
        Assert.True(r.error_text_7.activeSelf);
        Assert.Equal("0", Play.Row("select count(*) n from dp2_players")["n"]);
        Play.NoErrors();
    }

    [Fact]
    public void Home_opens_the_login_and_register_forms_and_their_cancel_returns()
    {
        Play.Open();
        Play.Do("call HomePage.HomePage_loginButton");
        Assert.True(Shown(Login.thisObject) && !Shown(HomePage.thisObject));
        // Cancel on Login returns to the home page, whose register button then opens Register.
        Play.Do("call Login.cancel_button", "call HomePage.HomePage_regristerButton");
        Assert.True(Shown(Register.thisObject) && !Shown(Login.thisObject));
        Play.Do("call Register.cancel");
        Assert.True(Shown(HomePage.thisObject) && !Shown(Register.thisObject));
        Play.NoErrors();
    }

    [Fact]
    public void Login_opens_the_screen_the_profile_stands_at()
    {
        Play.Open();
        LocalPlayer();
        // Upper-case ASHA finds the lower-case row, so the login match ignores case. With no
        // profile row, the first form, Family_basic_info, opens.
        LogIn("ASHA", "secret1");
        Assert.Equal("7", PostJSON.thisObject.PLAYER_ID);
        Assert.True(Shown(Family_basic_info.thisObject) && !Shown(Login.thisObject));

        // Each insert below adds the next stage of setup for player 7, and the login after it
        // opens the screen for the next stage. A profile leads to familyDetails, members to
        // AssetsDetails, and assets to MainMenu.
        SqliteManager.thisObject.insertquery("insert into dp2_player_profile (iddp2_player_profile, iddp2_players, no_members, is_active) values (1, 7, 1, 1)");
        LogIn("asha", "secret1");
        Assert.True(Shown(familyDetails.thisObject));

        SqliteManager.thisObject.insertquery("insert into dp2_profile_members (iddp2_player_profile, iddp2_players, is_active) values (1, 7, 1)");
        LogIn("asha", "secret1");
        Assert.True(Shown(AssetsDetails.thisObject));

        SqliteManager.thisObject.insertquery("insert into dp2_profile_asset (iddp2_player_profile, iddp2_players, iddp1_asset, is_active) values (1, 7, 1, 1), (1, 7, 5, 1)");
        LogIn("asha", "secret1");
        Assert.True(Shown(MainMenu.thisObject));
    }

    [Fact]
    public void Login_shows_its_errors_for_empty_fields_and_a_wrong_password()
    {
        Play.Open();
        LocalPlayer();
        // Both fields empty show both error keys at once.
        LogIn("", "");
        Assert.Equal("lbl_errenterusername", Text(Login.thisObject.error_text_1));
        Assert.Equal("lbl_errenterpassword", Text(Login.thisObject.error_text_2));
        LogIn("asha", "secret2");
        Assert.True(Login.thisObject.lbl_errorinvaliduserpwd.activeSelf);
        Assert.True(Shown(Login.thisObject));
        // PLAYER_ID may be null or empty after a failed login; both pass.
        Assert.Equal("", PostJSON.thisObject.PLAYER_ID ?? "");
        Play.NoErrors();
    }

    [Fact]
    public void Login_on_a_fresh_machine_downloads_the_player_or_says_there_is_no_internet()
    {
        var server = Play.Server();
        try
        {
            Play.Open("http://127.0.0.1:" + server.Port);
            FillRegister("ravi", "ravi@example.com", "9876543210");
            Play.Do("call Register.submit_Regrister_Details_to_server");
            Play.Until(() => PlayerPrefs.GetInt("regriste_id") == 1);
            Play.Do("call Register.btn_ok");
            FillRegister("asha", "asha@example.com", "9876511111");
            Play.Do("call Register.submit_Regrister_Details_to_server");
            // Waits until the second registration appears as a second local row before reopening.
            Play.Until(() => Play.Row("select count(*) c from dp2_players")["c"] == "2");

            // Reopened with the same server. Ravi's login ends with PLAYER_ID 1, the server's id,
            // after PostJSON has counted 21 downloads.
            Play.Open("http://127.0.0.1:" + server.Port);
            LogIn("ravi", "secret1");
            Play.Until(() => PostJSON.thisObject.PLAYER_ID == "1");
            Assert.Equal(21, PostJSON.thisObject.download_cnt);
            Assert.Equal("Ravi Kumar", Play.Row("select name from dp2_players")["name"]);
            Assert.True(Shown(Family_basic_info.thisObject));
            // Asha's login needs Login.online_ok to be called before PLAYER_ID turns to 2.
            LogIn("asha", "secret1");
            Play.Do("call Login.online_ok");
            Play.Until(() => PostJSON.thisObject.PLAYER_ID == "2");
            Assert.Equal("asha", Play.Row("select username from dp2_players where iddp2_players = 2")["username"]);
            Play.NoErrors();
        }
        finally { server.Stop(); }

        // Opened with no server address, the login shows the no_internet message at once, with no
        // polling needed.
        Play.Open();
        LogIn("ravi", "secret1");
        Assert.True(Login.thisObject.canvas_general.activeSelf);
        // The message text is on the second child of canvas_general.
        Assert.Equal("no_internet", Login.thisObject.canvas_general.transform.GetChild(1).GetComponent<Text>().text);

        Play.Open("http://127.0.0.1:" + server.Port); // the server is gone: the login request fails
        LogIn("ravi", "secret1");
        // Here the message comes only after the failed request, so the test polls. The loading
        // image must be hidden again afterwards.
        Play.Until(() => Login.thisObject.canvas_general.activeSelf);
        Assert.Equal("no_internet", Login.thisObject.canvas_general.transform.GetChild(1).GetComponent<Text>().text);
        Assert.False(Newpostjson.thisObject.loadingImage.activeSelf);
    }

    [Fact]
    public void Forgot_password_writes_and_shows_a_new_one_only_for_a_matching_name_and_email()
    {
        Play.Open();
        LocalPlayer();
        SqliteManager.thisObject.insertquery("update dp2_players set email = 'asha@example.com'");
        // Saving with both fields empty shows both the username and the email errors.
        Play.Do("call HomePage.HomePage_loginButton", "call Login.forgot_button", "call Forgotpwd.save");
        var f = Forgotpwd.thisObject;
        Assert.True(Shown(f) && f.username_err_txt.activeSelf && f.email_err_txt.activeSelf);
        // A known username with another email is refused with the global error.
        Play.Do("type Forgotpwd.username asha", "type Forgotpwd.email nobody@example.com", "call Forgotpwd.save");
        Assert.True(f.global_err_txt.activeSelf);

        Play.Do("type Forgotpwd.email asha@example.com", "call Forgotpwd.save");
        Assert.True(f.succ_popup.activeSelf);
        // The popup reads "Congrats your new password is X.". Stripping the prefix and the
        // trailing period leaves X, which the login below must accept.
        var pwd = Text(f.popup_txt).Replace("Congrats your new password is ", "").TrimEnd('.');
        Play.Do("call Forgotpwd.popup_ok");
        Assert.True(Shown(Login.thisObject) && !Shown(f));
        LogIn("asha", pwd);
        Assert.Equal("7", PostJSON.thisObject.PLAYER_ID);
        Play.NoErrors();
    }

    [Fact]
    public void Change_password_refuses_bad_entries_and_the_new_one_logs_in()
    {
        Play.Open();
        LocalPlayer();
        LogIn("asha", "secret1");
        Play.Do("call ChangePwdScript.onChangePwdClick");
        var c = ChangePwdSaveBtnScript.thisObject;
        Assert.True(Shown(c));
        // Types all three fields and saves, then returns the message the dialog shows. Every call
        // retypes all three fields, so earlier entries never carry over.
        string Save(string current, string next, string confirm)
        {
            Play.Do("type ChangePwdSaveBtnScript.currentPwd " + current, "type ChangePwdSaveBtnScript.newPwd " + next,
                "type ChangePwdSaveBtnScript.confirmPwd " + confirm, "call ChangePwdSaveBtnScript.OnSaveClick");
            return c.messageTxt.text;
        }
        // The cases run in this order: wrong current password, empty current, empty new and
        // confirm, a mismatched pair (key ncp), then success.
        Assert.Equal("msg_wrong", Save("secret9", "newpass1", "newpass1"));
        Assert.Equal("msg_curr", Save("", "newpass1", "newpass1"));
        Assert.Equal("msg_all", Save("secret1", "", ""));
        Assert.Equal("ncp", Save("secret1", "newpass1", "newpass2"));
        Assert.Equal("msg_success", Save("secret1", "newpass1", "newpass1"));
        // The dialog closes itself after a delay, so 1.5 seconds pass before it is checked.
        Play.Do("wait 1.5");
        Assert.False(Shown(c));

        // The old password no longer works.
        LogIn("asha", "secret1");
        Assert.True(Login.thisObject.lbl_errorinvaliduserpwd.activeSelf);
        // Path to the change-password dialog nested under ChangePwdForLoginScript, used to change
        // the password from the login side.
        var p = "ChangePwdForLoginScript.changePwdDailog.ChangePwdSaveBtnScript.";
        Play.Do("close MainMenu", "call ChangePwdForLoginScript.onChangePwdBtnClick", "type " + p + "currentPwd newpass1", "type " + p + "newPwd newpass2",
            "type " + p + "confirmPwd newpass2", "call " + p + "OnSaveClick", "wait 1.5");
        // Play.Text reports an inactive object as its name followed by "(hidden)".
        Assert.Equal("changePwdDailog (hidden)", Play.Text("ChangePwdForLoginScript.changePwdDailog"));
        Assert.True(Shown(Login.thisObject) && !Shown(MainMenu.thisObject));
        LogIn("asha", "newpass2");
        Assert.False(Shown(Login.thisObject));
        Play.NoErrors();
    }
}
