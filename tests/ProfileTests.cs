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
