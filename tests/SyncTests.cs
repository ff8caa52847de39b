/*
 * Tests of the main-menu sync and sync-and-delete against a local Play.Server, whose port is
 * passed to Play.Profile as the server URL. Sync runs asynchronously, so each test polls with
 * Play.Until for the popup's message key before checking server rows through server.Answer or
 * device rows through Play.Row. Each server is stopped in a finally block, so a failed assertion
 * does not leave it running.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SyncTests
{
    /// <summary>
    /// The result key, such as sync_msg_1 or no_internet, is read from the Text on the popup's
    /// third child.
    /// </summary>
    static string SyncMessage() { return MainMenu.thisObject.sync_popup.transform.GetChild(2).GetComponent<Text>().text; }

    [Fact]
    public void Sync_uploads_every_table_and_stamps_the_offline_point()
    {
        var server = Play.Server();
        try
        {
            Play.Profile("http://127.0.0.1:" + server.Port);
            Play.Do("call MainMenu.sync");
            Play.Until(() => SyncMessage() == "sync_msg_1");
            // After a full sync, the server holds member Sita and user ravi, and offline_scn has
            // moved from its starting value.
            Assert.Contains("\"Sita\"", server.Answer("/game/api/datadownload", "{\"player_id\":\"5\",\"table_name\":\"dp2_profile_members\"}"));
            Assert.Contains("\"ravi\"", server.Answer("/game/api/datadownload", "{\"player_id\":\"5\",\"table_name\":\"dp2_players\"}"));
            Assert.NotEqual("2000-01-01 00:00:00", Play.Row("select offline_scn from dp1_scn")["offline_scn"]);
            Play.Do("call MainMenu.sync_popup_ok");
            Assert.False(MainMenu.thisObject.sync_popup.activeSelf);
            SqliteManager.thisObject.insertquery("delete from dp1_scn"); // no offline point yet: every row goes
            Play.Do("call MainMenu.sync");
            // With dp1_scn emptied, the sync must still finish and bring the popup back.
            Play.Until(() => MainMenu.thisObject.sync_popup.activeSelf);
            Play.NoErrors();
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void Sync_and_delete_empties_the_device_and_a_new_login_brings_the_rows_back()
    {
        var server = Play.Server();
        try
        {
            Play.Profile("http://127.0.0.1:" + server.Port);
            Play.Do("call MainMenu.sync_delete");
            Play.Until(() => SyncMessage() == "sync_msg_3");
            // Sync-and-delete removes the members and the player from the device, and OK then
            // quits.
            Assert.Equal("0", Play.Row("select count(*) c from dp2_profile_members where iddp2_players = 5")["c"]);
            Assert.Equal("0", Play.Row("select count(*) c from dp2_players")["c"]);
            Play.Do("call MainMenu.sync_popup_ok");
            Assert.True(Application.quitRequested);

            // Logging in on the emptied folder brings back the two members and the 20000 cash row
            // from the server.
            Program.Open(Play.Dir);
            Play.Do("call HomePage.HomePage_loginButton", "type Login.username ravi", "type Login.password secret1", "call Login.loginButton");
            Play.Until(() => MainMenu.thisObject.isActiveAndEnabled);
            Assert.Equal("2", Play.Row("select count(*) c from dp2_profile_members where iddp2_players = 5")["c"]);
            Assert.Equal("20000", Play.Row("select value from dp2_profile_asset where iddp1_asset = 5")["value"]);
            Play.NoErrors();
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void A_game_synced_from_one_data_folder_comes_to_the_other_on_its_sync()
    {
        var server = Play.Server();
        try
        {
            Play.Profile("http://127.0.0.1:" + server.Port);
            // The first profile's folder is kept as second; the next Play.Profile builds the same
            // player in another folder.
            string second = Play.Dir;
            Play.Profile("http://127.0.0.1:" + server.Port);
            Play.NewGame();
            // Adds a production row to the new game, so the sync carries game data beyond the
            // dp3_games row.
            SqliteManager.thisObject.insertquery("insert into dp3_production_store (iddp3_games,iddp2_players,iddp1_fin_yr,game_cycle,month,[transaction],production_id,quantity_kg,price_per_kg,is_marketed,is_active,created_date,modified_date) select iddp3_games,5,1,1,2,'outflow',1,40,150,0,1,created_date,created_date from dp3_games");
            Program.Open(Play.Dir);
            Play.Do("call HomePage.HomePage_loginButton", "type Login.username ravi", "type Login.password secret1", "call Login.loginButton", "call MainMenu.sync");
            Play.Until(() => SyncMessage() == "sync_msg_1");

            // Syncing the second folder must bring the game down: one saved-game row and the
            // outflow production row.
            Program.Open(second);
            Play.Do("call HomePage.HomePage_loginButton", "type Login.username ravi", "type Login.password secret1", "call Login.loginButton", "call MainMenu.sync");
            Play.Until(() => SyncMessage() == "sync_msg_1");
            Play.Do("call MainMenu.sync_popup_ok", "call MainMenu.saveGameButton");
            Assert.Equal(1, Savedgames.thisObject.savedgame_parent.transform.childCount);
            Assert.Equal("outflow", Play.Row("select [transaction] t from dp3_production_store")["t"]);
            Play.NoErrors();
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void Sync_without_network_or_with_a_refusing_server_shows_its_message()
    {
        Play.Profile();
        Play.Do("call MainMenu.sync");
        // With no server, both sync buttons show no_internet, and sync-and-delete keeps the player
        // row.
        Assert.Equal("no_internet", SyncMessage());
        Play.Do("call MainMenu.sync_popup_ok", "call MainMenu.sync_delete");
        Assert.Equal("no_internet", SyncMessage());
        Assert.Equal("1", Play.Row("select count(*) c from dp2_players")["c"]);

        var server = Play.Server();
        try
        {
            Directory.CreateDirectory(server.DataFile + ".tmp"); // the server cannot store rows: it answers status "0"
            // Points requests at the server directly; its refusal gives sync_msg_2 and leaves
            // sync_cnt at 0.
            UnityEngine.Networking.UnityWebRequest.ServerUrl = "http://127.0.0.1:" + server.Port;
            Play.Do("call MainMenu.sync_popup_ok", "call MainMenu.sync");
            Play.Until(() => SyncMessage() == "sync_msg_2");
            Assert.Equal(0, PostJSON.thisObject.sync_cnt);
            Play.NoErrors();
        }
        finally { server.Stop(); }

        Play.Do("call MainMenu.sync_popup_ok", "call MainMenu.sync"); // the server is gone: the request fails
        Play.Until(() => SyncMessage() == "no_internet");
        // The loading image must be hidden again after the failed request.
        Assert.False(Newpostjson.thisObject.loadingImage.activeSelf);
    }
}
