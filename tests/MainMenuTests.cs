/*
 * Checks the main menu reached through Play.Profile: its labels, the screens its buttons open, the
 * new game form's checks, the saved games list, and the settings as read back from PlayerPrefs.
 * Each test starts from a fresh launch. The saved games test reopens the game on the same data
 * folder, logs in again, and finds the game it created.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    /// <summary>
    /// Returns the text of the Text component on the given object.
    /// </summary>
    static string Label(GameObject g) { return g.GetComponent<Text>().text; }

    [Fact]
    public void Main_menu_sets_its_labels_and_its_buttons_open_their_screens()
    {
        Play.Profile();
        var menu = MainMenu.thisObject;
        Assert.Equal("disclaimer", menu.lbl_disclaimer.text);
        // The player id label is its key followed by 5, the id Play.Profile inserts for the
        // player.
        Assert.Equal("lbl_playerid5", Label(menu.lbl_playerid));
        Assert.Equal("btn_sync_delete", Label(menu.btn_sync_delete));
        Play.Do("call MainMenu.NewgameButton");
        Assert.True(selectYearAndSeson.thisObject.isActiveAndEnabled);
        Play.Do("call selectYearAndSeson.backbtn_click", "call MainMenu.persnal_info");
        Assert.True(persnal_info_.thisObject.isActiveAndEnabled);
        Assert.False(menu.isActiveAndEnabled);
        // exitButton must ask the application to quit.
        Play.Do("close persnal_info_", "open MainMenu", "call MainMenu.exitButton");
        Assert.True(Application.quitRequested);
        Play.NoErrors();
    }

    [Fact]
    public void New_game_form_wants_a_year_and_a_month_and_shows_the_financial_year()
    {
        Play.Profile();
        // With index 0 picked in both dropdowns, both errors show, no game row is written, and the
        // scene stays the login scene.
        Play.Do("call MainMenu.NewgameButton", "pick selectYearAndSeson.selectyear 0", "pick selectYearAndSeson.selectseason 0", "call selectYearAndSeson.Ok_button");
        var form = selectYearAndSeson.thisObject;
        Assert.True(form.error_text_1.activeSelf);
        Assert.True(form.error_text_2.activeSelf);
        Assert.Equal("0", Play.Row("select count(*) c from dp3_games")["c"]);
        Assert.Equal("loginScene", Play.Do("scene"));

        // Picking a year clears its error, and the financial year label joins the from and to keys
        // with this year and the next.
        Play.Do("pick selectYearAndSeson.selectyear 1", "call selectYearAndSeson.onYearChange");
        Assert.False(form.error_text_1.activeSelf);
        var year = System.DateTime.Now.Year;
        Assert.Equal("lbl_frommonth" + year + "lbl_tomonth" + (year + 1), Label(form.finYear));
        Play.Do("call selectYearAndSeson.backbtn_click");
        Assert.False(form.isActiveAndEnabled);
        Assert.True(MainMenu.thisObject.isActiveAndEnabled);
        Play.NoErrors();
    }

    [Fact]
    public void Saved_games_lists_the_players_game_once_and_plays_it()
    {
        Play.Profile();
        Play.NewGame();
        Program.Open(Play.Dir);
        // After logging in again, opening saved games and going back must leave no game selected.
        Play.Do("call HomePage.HomePage_loginButton", "type Login.username ravi", "type Login.password secret1", "call Login.loginButton",
            "call MainMenu.saveGameButton", "call Savedgames.bck_btn");
        Assert.True(MainMenu.thisObject.isActiveAndEnabled);
        Assert.Equal("", PostJSON.thisObject.GAME_ID);
        Play.Do("call MainMenu.saveGameButton");
        var rows = Savedgames.thisObject.savedgame_parent.transform;
        // One row for the one game: column 6 holds its id and column 3 its cash of 20000,
        // formatted.
        Assert.Equal(1, rows.childCount);
        Assert.Equal("1", Label(rows.GetChild(0).GetChild(6).gameObject));
        Assert.Equal("20,000", Label(rows.GetChild(0).GetChild(3).GetChild(0).gameObject));
        Play.NoErrors();
        // Playing from the row's id cell loads the game scene with game id 1.
        Play.Do("call Savedgames.play_game Savedgames.savedgame_parent.savedgame_row(Clone).child 6", "wait 1");
        Assert.Equal("fattening_scene", Play.Do("scene"));
        Assert.Equal("1", PostJSON.thisObject.GAME_ID);
    }

    [Fact]
    public void Settings_offer_the_clock_speeds_and_store_the_choices()
    {
        Play.Profile();
        Play.Do("call MainMenu.settings");
        var s = settings.thisgameobject;
        // Three clock speeds are offered, and index 2 stores "90".
        Assert.Equal(3, s.timedropdown.GetComponent<Dropdown>().options.Count);
        Play.Do("call settings.time", "pick settings.timedropdown 2", "call settings.selected_time");
        Assert.Equal("90", PlayerPrefs.GetString("selectedTime"));
        // With sound unticked, calling each toggle's handler stores 0 for all three settings.
        Play.Do("tick settings.chk_sound off", "call settings.sound_on_off_btn", "call settings.vedio_on_off_btn", "call settings.tutorial_on_off_btn");
        Assert.Equal(0, PlayerPrefs.GetInt("sound_on_off"));
        Assert.Equal(0, PlayerPrefs.GetInt("vedio_on_off"));
        Assert.Equal(0, PlayerPrefs.GetInt("tutorial_on_off"));
        // Ticking video and tutorial again and leaving settings stores 1 for both, and the time as
        // 90 and "90 sec".
        Play.Do("tick settings.chk_video on", "tick settings.chk_tutorial on", "call settings.back_btn");
        Assert.Equal(90, PlayerPrefs.GetInt("time_val"));
        Assert.Equal("90 sec", PlayerPrefs.GetString("time_disp_val"));
        Assert.Equal(1, PlayerPrefs.GetInt("vedio_on_off"));
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial_on_off"));
        Assert.True(MainMenu.thisObject.isActiveAndEnabled);
        // Reopening settings, from the menu and from the in-game player icon, must not add options
        // to the dropdown. The in-game screen is a separate instance, and the player canvas closes
        // when it opens.
        Play.Do("call MainMenu.settings");
        Assert.Equal(3, s.timedropdown.GetComponent<Dropdown>().options.Count);
        Play.NewGame();
        Play.Do("call dialouges.no_btn", "call Playericon.click_player", "call Playericon.disp_settings_popup");
        Assert.True(settings.thisgameobject.isActiveAndEnabled && settings.thisgameobject != s);
        Assert.False(Playericon.thisObject.canvas_player.activeSelf);
        Assert.Equal(3, settings.thisgameobject.timedropdown.GetComponent<Dropdown>().options.Count);
        Play.NoErrors();
    }
}
