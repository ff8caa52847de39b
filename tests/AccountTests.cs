using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AccountTests
{
    static GameServer.Server Server()
    {
        var s = new GameServer.Server(0, Path.Combine(Path.GetTempPath(), "gs-" + Path.GetRandomFileName() + ".json"));
        s.Start();
        return s;
    }

    static void FillRegister(string user, string email, string mobile)
    {
        Play.Do("call HomePage.HomePage_regristerButton",
            "type Register.username Ravi Kumar", "type Register.mobile_numb " + mobile, "type Register.email " + email,
            "type Register.or_Age 30", "type Register.password secret1", "type Register.passwordConformation secret1",
            "type Register.user_id " + user, "pick Register.language 1", "pick Register.state 1");
    }

    [Fact]
    public void Register_stores_the_player_under_the_servers_id_and_refuses_a_taken_username()
    {
        var server = Server();
        try
        {
            Play.Open("http://127.0.0.1:" + server.Port);
            FillRegister("ravi", "ravi@example.com", "9876543210");
            Play.Do("call Register.submit_Regrister_Details_to_server");
            Play.Until(() => PlayerPrefs.GetInt("regriste_id") == 1);
            var row = Play.Row("select * from dp2_players where username = 'ravi'");
            Assert.Equal("1", row["iddp2_players"]);
            Assert.Equal("c2VjcmV0MQ==", row["password"]);
            Assert.True(Register.thisObject.ok_pop_up.activeSelf);

            Play.Do("call Register.btn_ok");
            FillRegister("RAVI", "other@example.com", "9876500000");
            Play.Do("call Register.submit_Regrister_Details_to_server");
            Play.Until(() => Register.thisObject.error_text_6.GetComponent<Text>().text == "Username already exists");
            Play.NoErrors();
        }
        finally { server.Stop(); }
    }
}
