using UnityEngine;
using Xunit;

public class ProfileTests
{
    [Fact]
    public void Profile_forms_save_the_family_and_assets_and_open_the_main_menu()
    {
        Play.Profile();
        Assert.Equal("2", Play.Row("select no_members from dp2_player_profile where iddp2_players = 5")["no_members"]);
        Assert.Equal("2", Play.Row("select count(*) c from dp2_profile_members where iddp2_players = 5")["c"]);
        Assert.Equal("Shed 1", Play.Row("select asset_name from dp2_profile_asset where iddp1_asset = 1")["asset_name"]);
        Assert.Equal(1, PlayerPrefs.GetInt("family_details_id"));
        Play.NoErrors();
    }
}

public class GameSceneTests
{
    [Fact]
    public void New_game_writes_the_game_and_its_game_scene_starts_cleanly()
    {
        Play.Profile();
        Play.NewGame();
        var game = Play.Row("select * from dp3_games where iddp2_players = 5");
        Assert.Equal(PlayerPrefs.GetString("game_id"), game["iddp3_games"]);
        Assert.Equal("2", Play.Row("select count(*) c from dp2_family_members where iddp3_games = " + game["iddp3_games"])["c"]);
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
        Play.Do("key Escape");
        Assert.True(ExitGame.thisobj.exit_game_popUp.activeSelf);
        Play.Do("call ExitGame.exit_game_popUp_no_btn");
        Assert.False(ExitGame.thisobj.exit_game_popUp.activeSelf);
        Assert.False(Application.quitRequested);
        Play.Do("key Escape", "call ExitGame.exit_game_popUp_yes_btn");
        Assert.True(Application.quitRequested);
        Assert.Equal("0", Play.Row("select position_seconds from dp3_games where iddp3_games = " + PostJSON.thisObject.GAME_ID)["position_seconds"]);
        Play.NoErrors();
    }
}
