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
