/*
 * End-to-end tests that drive the profile flow with text step scripts passed to Play.Do: log in,
 * fill the basic-info form, add each family member, enter assets, then reach the main menu or the
 * personal-info editor. A step can call a method, type into a field, pick a dropdown option, tick
 * a toggle, press a key or wait. After the steps, each test checks the widgets and the rows the
 * forms wrote to the SQLite tables. LogIn, LogInAgain and BasicInfo are reusable prefixes that
 * must run in that order, because each step script expects the form the one before it left open.
 * Most tests end with Play.NoErrors, so an error logged during the run fails the test even when
 * every assertion holds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test here begins with Play.Open or Play.Profile, directly or through LogIn, before any
/// step script runs.
/// </summary>
public class ProfileTests
{
    [Fact]
    public void Profile_forms_save_the_family_and_assets_and_open_the_main_menu()
    {
        // The checks pin what Play.Profile leaves for player 5: two members, both counted and
        // stored, the first shed named Shed 1, and family_details_id 1 in PlayerPrefs.
        Play.Profile();
        Assert.Equal("2", Play.Row("select no_members from dp2_player_profile where iddp2_players = 5")["no_members"]);
        Assert.Equal("2", Play.Row("select count(*) c from dp2_profile_members where iddp2_players = 5")["c"]);
        Assert.Equal("Shed 1", Play.Row("select asset_name from dp2_profile_asset where iddp1_asset = 1")["asset_name"]);
        Assert.Equal(1, PlayerPrefs.GetInt("family_details_id"));
        Play.NoErrors();
    }

    /// <summary>The player row registration leaves, logged in on a fresh device: the basic-info form.</summary>
    static void LogIn()
    {
        Play.Open();
        // Writes player 5 straight into dp2_players so the login steps can find the username ravi;
        // this row stores gender as '1', while a later test stores the word 'Male'.
        SqliteManager.thisObject.insertquery("insert into dp2_players (iddp2_players,name,mobile,email,gender,dob,age,username,password,iddp1_languages,iddp1_state,game_level,is_active) values (5,'Ravi','9876543210','r@example.com','1','1996-01-01',30,'ravi','c2VjcmV0MQ==',1,1,1,1)");
        LogInAgain();
    }

    /// <summary>
    /// Goes from the home page to the login form and signs in as ravi with secret1; it is also
    /// called on its own once a player row exists, for example after the program is reopened.
    /// </summary>
    static void LogInAgain() { Play.Do("call HomePage.HomePage_loginButton", "type Login.username ravi", "type Login.password secret1", "call Login.loginButton"); }

    /// <summary>
    /// Types the member count, picks option 1 in the asc, socialCategory and rural_urban dropdowns,
    /// submits and dismisses the confirmation; the member tests then expect the familyDetails form
    /// to be open.
    /// </summary>
    static void BasicInfo(string members)
    {
        Play.Do("type Family_basic_info.no_of_member " + members, "pick Family_basic_info.asc 1", "pick Family_basic_info.socialCategory 1",
            "pick Family_basic_info.rural_urban 1", "call Family_basic_info.submitbutton", "call Family_basic_info.btn_ok");
    }

    /// <summary>
    /// Checks both the object and its Text, so the assertion fails whether the label's object is
    /// inactive or only its text is disabled.
    /// </summary>
    static bool Shown(GameObject label) { return label.activeInHierarchy && label.GetComponent<Text>().enabled; }
    static string Typed(GameObject field) { return field.GetComponent<InputField>().text; }

    [Fact]
    public void Basic_info_head_toggle_and_expenses_fill_in_and_an_empty_form_shows_each_error()
    {
        LogIn();
        var f = Family_basic_info.thisObject;
        // The family head field starts out filled with the logged-in player's name.
        Assert.Equal("Ravi", Typed(f.familyHead));
        // Ticking Not_head and calling head_toggle clears the head name; 4 members with asc option
        // 2 make calc_monthly_expenses fill in 3200 - 3600.
        Play.Do("tick Family_basic_info.family_head_toggle.Not_head on", "call Family_basic_info.head_toggle",
            "type Family_basic_info.no_of_member 4", "pick Family_basic_info.asc 2", "call Family_basic_info.calc_monthly_expenses");
        Assert.Equal("", Typed(f.familyHead));
        Assert.Equal("3200 - 3600", Typed(f.monthly_expenses));
        // An empty member count, asc option 0 and a five-digit aadhar make every checked field
        // invalid, so a single submit must raise all six error labels, keep the OK popup closed
        // and write no profile row.
        Play.Do("type Family_basic_info.no_of_member", "pick Family_basic_info.asc 0", "type Family_basic_info.aadhar 12345", "call Family_basic_info.submitbutton");
        Assert.All(new[] { f.error_text_1, f.error_text_2, f.error_text_3, f.error_text_4, f.ru_err_txt, f.aadhar_err_txt }, e => Assert.True(Shown(e), e.name));
        Assert.False(f.ok_pop_up.activeSelf);
        Assert.Equal("0", Play.Row("select count(*) c from dp2_player_profile")["c"]);
        Play.NoErrors();
    }

    [Fact]
    public void Members_form_presets_by_relation_and_repeats_until_every_member_is_saved()
    {
        LogIn();
        // With three members the members form repeats three times: Self, Son, then Daughter.
        BasicInfo("3");
        var d = familyDetails.thisObject;
        // Picking Self fills the form from the player row: name Ravi, age 30 and the gender label
        // lbl_male for the stored gender '1'.
        Play.Do("pick familyDetails.relation Self", "call familyDetails.relation_onchange");
        Assert.Equal(new[] { "Ravi", "30", "lbl_male" }, new[] { Typed(d.name), Typed(d.dob), d.self_gender.GetComponent<Text>().text });
        Play.Do("pick familyDetails.education 1", "call familyDetails.savebutton", "call familyDetails.btn_ok",
            "pick familyDetails.relation Son", "call familyDetails.relation_onchange", "type familyDetails.name Raju", "type familyDetails.dob 8",
            "pick familyDetails.education 2", "call familyDetails.savebutton", "call familyDetails.btn_ok",
            "pick familyDetails.relation Daughter", "call familyDetails.relation_onchange");
        // Daughter presets the female toggle, and the form is still active because only two of the
        // three members are saved.
        Assert.True(d.female.GetComponent<UnityEngine.UI.Toggle>().isOn);
        Assert.True(d.isActiveAndEnabled);
        // The third save completes the count, so the assets form comes up next, and Gita's row
        // stores sex as Female.
        Play.Do("type familyDetails.name Gita", "type familyDetails.dob 6", "pick familyDetails.education 2", "call familyDetails.savebutton", "call familyDetails.btn_ok");
        Assert.Equal("Female", Play.Row("select sex from dp2_profile_members where name = 'Gita'")["sex"]);
        Assert.True(AssetsDetails.thisObject.isActiveAndEnabled);
        Play.NoErrors();
    }

    [Fact]
    public void Members_form_saves_self_as_a_male_player_stored_as_Male_and_presets_a_relation_listed_after_an_inactive_one()
    {
        Play.Open();
        // Unlike LogIn, this row stores gender as the word Male. Sister is deactivated before
        // login, so the relation list leaves it out.
        SqliteManager.thisObject.insertquery("insert into dp2_players (iddp2_players,name,gender,age,username,password,iddp1_languages,iddp1_state,game_level,is_active) values (5,'Ravi','Male',30,'ravi','c2VjcmV0MQ==',1,1,1,1)");
        SqliteManager.thisObject.insertquery("update dp1_relations set is_active = 0 where relation_name = 'Sister'");
        LogInAgain();
        BasicInfo("2");
        Play.Do("pick familyDetails.relation Self", "call familyDetails.relation_onchange", "pick familyDetails.education 1", "call familyDetails.savebutton",
            "call familyDetails.btn_ok", "pick familyDetails.relation Mother", "call familyDetails.relation_onchange");
        // The word Male is saved as Male for Self, and picking Mother, a relation listed after the
        // inactive Sister, still presets the female toggle.
        Assert.Equal("Male", Play.Row("select sex from dp2_profile_members where relation = 'Self'")["sex"]);
        Assert.True(familyDetails.thisObject.female.GetComponent<Toggle>().isOn);
        Play.NoErrors();
    }

    [Fact]
    public void Members_form_refuses_a_missing_name_relation_education_and_a_missing_zero_or_wordy_age()
    {
        LogIn();
        BasicInfo("2");
        var d = familyDetails.thisObject;
        // An empty save raises labels 1, 2, 3 and 5; the loop below shows that label 2 is the age
        // error and label 1 the name error.
        Play.Do("call familyDetails.savebutton");
        Assert.All(new[] { d.error_text_1, d.error_text_2, d.error_text_3, d.error_text_5 }, e => Assert.True(Shown(e), e.name));
        Play.Do("type familyDetails.name Raju", "pick familyDetails.relation Son", "pick familyDetails.education 1");
        // Both a zero age and a non-number age keep the age error shown once the name is filled
        // in, and no member row is written.
        foreach (var age in new[] { "0", "eight" })
        {
            Play.Do("type familyDetails.dob " + age, "call familyDetails.savebutton");
            Assert.True(Shown(d.error_text_2));
            Assert.False(Shown(d.error_text_1));
        }
        Assert.Equal("0", Play.Row("select count(*) c from dp2_profile_members")["c"]);
        Play.NoErrors();
    }

    [Fact]
    public void Asset_form_refuses_bad_cash_and_sheds_and_asks_for_a_shed_before_the_main_menu()
    {
        LogIn();
        BasicInfo("1");
        // One member saved as Self leads straight to the asset form, whose first submit is left
        // empty.
        Play.Do("pick familyDetails.relation Self", "call familyDetails.relation_onchange", "pick familyDetails.education 1",
            "call familyDetails.savebutton", "call familyDetails.btn_ok", "call AssetsDetails.submit_button");
        var a = AssetsDetails.thisObject;
        // An empty cash value gives enter_value; cash 0 gives invalid_value.
        Assert.Equal("enter_value", a.cash_value_err_txt.GetComponent<Text>().text);
        Play.Do("type AssetsDetails.cash_value 0", "call AssetsDetails.submit_button");
        Assert.Equal("invalid_value", a.cash_value_err_txt.GetComponent<Text>().text);
        // Switching the main asset to land moves validation to the plot fields: area 0 gives
        // invalid_area, the empty plot value gives enter_value, and the cash error is hidden.
        Play.Do("tick AssetsDetails.main_asset_toggles.land on", "call AssetsDetails.main_asset_change AssetsDetails.main_asset_toggles.land",
            "type AssetsDetails.plot_area 0", "call AssetsDetails.submit_button");
        Assert.Equal(new[] { "invalid_area", "enter_value" }, new[] { a.plot_area_err_txt, a.plot_value_err_txt }.Select(e => e.GetComponent<Text>().text));
        Assert.False(Shown(a.cash_value_err_txt));
        Play.Do("type AssetsDetails.plot_area 16", "type AssetsDetails.plot_value 50000", "call AssetsDetails.submit_button");
        // Area 16 with a value clears the value error but fails with capicity_limit, so still no
        // asset row exists.
        Assert.Equal("capicity_limit", a.plot_area_err_txt.GetComponent<Text>().text);
        Assert.False(Shown(a.plot_value_err_txt));
        Assert.Equal("0", Play.Row("select count(*) c from dp2_profile_asset")["c"]);
        // Back on cash, 20000.50 is stored as 20000.5. After no_button, lacnt_popup is open and
        // cancel_popup is not, so a shed is asked for before the main menu.
        Play.Do("tick AssetsDetails.main_asset_toggles.cash on", "type AssetsDetails.cash_value 20000.50", "call AssetsDetails.submit_button", "call AssetsDetails.no_button");
        Assert.Equal("20000.5", Play.Row("select value from dp2_profile_asset where iddp1_asset = 5")["value"]);
        Assert.True(a.lacnt_popup.activeSelf);
        Assert.False(a.cancel_popup.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void With_the_members_complete_the_next_start_opens_the_login_form()
    {
        Play.Profile();
        // With a complete profile and regriste_id set, reopening the same data folder must start
        // on the login form, not the home page.
        PlayerPrefs.SetInt("regriste_id", 1);
        Program.Open(Play.Dir);
        Assert.True(Login.thisObject.isActiveAndEnabled);
        Assert.False(HomePage.thisObject.isActiveAndEnabled);
    }

    [Fact]
    public void Personal_info_edits_a_member_and_in_a_later_session_the_basic_info()
    {
        Play.Profile();
        // fm_edit gets a cell of member row 1, which holds Sita; the education dropdown then
        // offers five options.
        Play.Do("call MainMenu.persnal_info", "call persnal_info_.family_membersDetails",
            "call persnal_info_.fm_edit Newpostjson.familymember_details_row.1.child 0.child 1");
        Assert.Equal("Sita", Typed(familyDetails.thisObject.name));
        Assert.Equal(5, familyDetails.thisObject.education.GetComponent<Dropdown>().options.Count);
        // Renaming to Sita Devi and saving opens the OK popup; after OK, exactly one row has that
        // name and personal info is active again.
        Play.Do("type familyDetails.name Sita Devi", "call familyDetails.savebutton");
        Assert.True(familyDetails.thisObject.ok_pop_up.activeSelf);
        Play.Do("call familyDetails.btn_ok");
        Assert.Equal("1", Play.Row("select count(*) c from dp2_profile_members where name = 'Sita Devi'")["c"]);
        Assert.True(persnal_info_.thisObject.isActiveAndEnabled);

        Program.Open(Play.Dir);
        LogInAgain();
        Play.Do("call MainMenu.persnal_info", "call persnal_info_.familybasic_info", "type Family_basic_info.bank_name SBI", "call Family_basic_info.submitbutton");
        Assert.True(Family_basic_info.thisObject.ok_pop_up.activeSelf);
        var row = Play.Row("select * from dp2_player_profile where iddp2_players = 5");
        Assert.Equal(new[] { "SBI", "I", "1" }, new[] { row["bank_name"], row["asc"], row["family_head_toggle"] });
        Play.NoErrors();
    }

    [Fact]
    public void Personal_info_adds_edits_and_deletes_sheds_renumbering_them_adds_or_reduces_cash_and_adds_an_other_asset()
    {
        Play.Profile();
        // Adds a land shed of area 5 worth 30000, edits land row 1 to area 4 and 35000, then
        // deletes row 0. The active shed left is numbered Shed 1 with piglet_capacity 4 for area
        // 4, and row 1 of the list is hidden.
        Play.Do("call MainMenu.persnal_info", "call persnal_info_.assetDetails", "call persnal_info_.asset_add land",
            "type AssetsDetails.plot_area 5", "type AssetsDetails.plot_value 30000", "call AssetsDetails.submit_button", "call AssetsDetails.from_view_ok",
            "call persnal_info_.asset_edit persnal_info_.asset_land_rows.1.plot_name.child 1", "type AssetsDetails.plot_area 4", "type AssetsDetails.plot_value 35000",
            "call AssetsDetails.submit_button", "call AssetsDetails.from_view_ok",
            "call persnal_info_.asset_delete persnal_info_.asset_land_rows.0.plot_name.child 1", "call persnal_info_.asset_confirm_yes", "call persnal_info_.msg_popup_ok");
        var shed = Play.Row("select * from dp2_profile_asset where iddp1_asset = 1 and is_active = 1");
        Assert.Equal(new[] { "Shed 1", "35000", "4", "4" }, new[] { shed["asset_name"], shed["value"], shed["area"], shed["piglet_capacity"] });
        Assert.False(persnal_info_.thisObject.asset_land_rows[1].activeSelf);

        // Saving a reduction with no amount shows the amount error and keeps the canvas open.
        // Reducing by 5000 then shows 15,000, from 20000 held before.
        Play.Do("call persnal_info_.reduce_cash", "call persnal_info_.save_add_reduce_cash persnal_info_.add_reduce_cash_canvas");
        Assert.True(persnal_info_.thisObject.err_amt_lbl.GetComponent<Text>().enabled);
        Assert.True(persnal_info_.thisObject.add_reduce_cash_canvas.activeSelf);
        Play.Do("type persnal_info_.add_reduce_cash_canvas 5000", "call persnal_info_.save_add_reduce_cash persnal_info_.add_reduce_cash_canvas");
        Assert.Equal("15,000", persnal_info_.thisObject.cash_amt.GetComponent<Text>().text);
        // Other-asset option 1 shows its units as Grams, and the Ring is saved with asset id 2.
        Play.Do("call persnal_info_.asset_add other", "pick AssetsDetails.others_asset 1", "call AssetsDetails.show_unitsName_Land_irrigatedOrNot",
            "type AssetsDetails.others_asset_name Ring", "type AssetsDetails.others_units 2", "type AssetsDetails.others_value 30000", "call AssetsDetails.submit_button");
        Assert.Equal("Grams", AssetsDetails.thisObject.UnitNameText.GetComponent<Text>().text);
        Assert.Equal("Ring", Play.Row("select asset_name from dp2_profile_asset where iddp1_asset = 2")["asset_name"]);
        Play.NoErrors();
    }
}

public class GameSceneTests
{
    [Fact]
    public void New_game_writes_the_game_and_its_game_scene_starts_cleanly()
    {
        Play.Profile();
        // Sets the cash asset to 20000.5 so the scoreboard's opening balance can be traced back to
        // it.
        SqliteManager.thisObject.insertquery("update dp2_profile_asset set value = 20000.5 where iddp1_asset = 5");
        Play.NewGame();
        var game = Play.Row("select * from dp3_games where iddp2_players = 5");
        Assert.Equal(PlayerPrefs.GetString("game_id"), game["iddp3_games"]);
        // The game copies the two profile members into dp2_family_members, and its journal begins
        // at game cycle 1.
        Assert.Equal("2", Play.Row("select count(*) c from dp2_family_members where iddp3_games = " + game["iddp3_games"])["c"]);
        Assert.Equal("1", Play.Row("select game_cycle from dp3_journal where iddp3_games = " + game["iddp3_games"])["game_cycle"]);
        var board = Play.Row("select * from dp3_main_scoreboard where iddp3_games = " + game["iddp3_games"]);
        Assert.Equal(new[] { "20000.5", Play.Row("select iddp2_family_assets a from dp2_family_asset where iddp1_asset = 1")["a"] }, new[] { board["opening_balance"], board["net_assets"] });
        // Lets the game scene run for a while, so any errors logged during its start-up are caught
        // by NoErrors.
        Play.Do("wait 5");
        Play.NoErrors();
    }
}

public class ExitGameTests
{
    [Fact]
    public void Escape_in_game_asks_no_goes_back_and_yes_saves_and_quits()
    {
        Play.Profile();
        Play.NewGame();
        // The first Escape does not open the exit popup; once the dialogue is closed with no_btn,
        // Escape opens it.
        Play.Do("key Escape");
        Assert.False(ExitGame.thisobj.exit_game_popUp.activeSelf);
        Play.Do("call dialouges.no_btn", "key Escape");
        Assert.True(ExitGame.thisobj.exit_game_popUp.activeSelf);
        // No closes the popup without quitting; yes requests quit and stores position_seconds 0
        // for the current game.
        Play.Do("call ExitGame.exit_game_popUp_no_btn");
        Assert.False(ExitGame.thisobj.exit_game_popUp.activeSelf);
        Assert.False(Application.quitRequested);
        Play.Do("key Escape", "call ExitGame.exit_game_popUp_yes_btn");
        Assert.True(Application.quitRequested);
        Assert.Equal("0", Play.Row("select position_seconds from dp3_games where iddp3_games = " + PostJSON.thisObject.GAME_ID)["position_seconds"]);
        Play.NoErrors();
    }
}

public class ResumeTests
{
    [Fact]
    public void A_saved_fattening_game_resumes_with_its_shed_and_pigs()
    {
        // Starts a fattening game and runs the procurement practice so the first shed holds pigs
        // before the game is saved and quit.
        Play.StartFattening();
        Play.Practice("gud_pratices_Procurement_btn");
        var pigs = Cultivation.thisObject.plots_crops_parents[0].GetComponent<Cropharvesting>().crops;
        Assert.NotEmpty(pigs);
        Play.Do("key Escape", "call ExitGame.exit_game_popUp_yes_btn");
        Program.Open(Play.Dir);
        // Reopens, logs in and presses child 6 of the saved-game row. The game must resume in
        // fattening_scene with the same number of pigs, all active.
        Play.Do("call HomePage.HomePage_loginButton", "type Login.username ravi", "type Login.password secret1", "call Login.loginButton",
            "call MainMenu.saveGameButton", "call Savedgames.play_game Savedgames.savedgame_parent.savedgame_row(Clone).child 6", "wait 1");
        Assert.Equal("fattening_scene", Play.Do("scene"));
        Assert.Equal("fattening", ExitGame.thisobj.gamestate);
        var back = Cultivation.thisObject.plots_crops_parents[0].GetComponent<Cropharvesting>().crops;
        Assert.Equal(pigs.Length, back.Length);
        Assert.All(back, p => Assert.True(p.activeInHierarchy));
        Play.NoErrors();
    }
}
