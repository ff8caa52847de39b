using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as a player does through the start: a fresh data folder, the start's scenes and its typed commands.</summary>
static class Play
{
    public static string Dir;

    public static void Open(string serverUrl = null)
    {
        UnityEngine.Networking.UnityWebRequest.ServerUrl = serverUrl;
        // Each test is a fresh launch of the game: its scripts' static fields as at start.
        foreach (var t in typeof(PostJSON).Assembly.GetTypes().Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.ContainsGenericParameters))
        {
            foreach (var f in t.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            t.TypeInitializer?.Invoke(null, null);
        }
        Dir = Path.Combine(Path.GetTempPath(), "play-" + Path.GetRandomFileName());
        Program.Open(Dir);
    }

    /// <summary>The game server stand-in on a free port, with a data file of its own.</summary>
    public static GameServer.Server Server()
    {
        var s = new GameServer.Server(0, Path.Combine(Path.GetTempPath(), "gs-" + Path.GetRandomFileName() + ".json"));
        s.Start();
        return s;
    }

    /// <summary>Runs the start's commands in order; a command the start cannot do fails the test.</summary>
    public static string Do(params string[] commands)
    {
        string r = "";
        foreach (var c in commands)
        {
            r = Program.Run(c);
            Assert.False(r.StartsWith("Cannot do that") || r.StartsWith("no ") || r.StartsWith("Unknown"), c + " -> " + r);
        }
        return r;
    }

    /// <summary>Lets frames pass until the condition holds, as a player waits for the server's answer.</summary>
    public static void Until(Func<bool> done, float seconds = 10)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end) { Engine.Frame(0.02f); System.Threading.Thread.Sleep(5); }
        Assert.True(done(), "timed out; log:\n" + string.Join("\n", Debug.logs.Select(l => l.Value)));
    }

    public static string Text(string field) { return Program.Run("get " + field); }

    public static void NoErrors()
    {
        var bad = Debug.logs.Where(l => l.Key == LogType.Exception || l.Key == LogType.Error).Select(l => l.Value).ToList();
        Assert.True(bad.Count == 0, string.Join("\n", bad));
    }

    /// <summary>A player on this device (the row registration leaves), logged in with the profile filled to the main menu.</summary>
    public static void Profile(string serverUrl = null)
    {
        Open(serverUrl);
        SqliteManager.thisObject.insertquery("insert into dp2_players (iddp2_players,name,mobile,email,gender,dob,age,username,password,iddp1_languages,iddp1_state,game_level,is_active) values (5,'Ravi','9876543210','r@example.com','1','1996-01-01',30,'ravi','c2VjcmV0MQ==',1,1,1,1)");
        Do("call HomePage.HomePage_loginButton", "type Login.username ravi", "type Login.password secret1", "call Login.loginButton",
           "type Family_basic_info.no_of_member 2", "pick Family_basic_info.asc 1", "pick Family_basic_info.socialCategory 1",
           "pick Family_basic_info.rural_urban 1", "call Family_basic_info.submitbutton", "call Family_basic_info.btn_ok",
           "pick familyDetails.relation 1", "call familyDetails.relation_onchange", "type familyDetails.dob 30", "pick familyDetails.education 1",
           "call familyDetails.savebutton", "call familyDetails.btn_ok", "pick familyDetails.relation 1", "call familyDetails.relation_onchange",
           "type familyDetails.name Sita", "type familyDetails.dob 28", "pick familyDetails.education 2", "call familyDetails.savebutton",
           "call familyDetails.btn_ok", "type AssetsDetails.cash_value 20000", "call AssetsDetails.submit_button", "call AssetsDetails.yes_button",
           "tick AssetsDetails.main_asset_toggles.land on", "call AssetsDetails.main_asset_change_helper land", "type AssetsDetails.plot_area 10",
           "type AssetsDetails.plot_value 50000", "call AssetsDetails.submit_button", "call AssetsDetails.no_button", "call AssetsDetails.cancel_yes_button");
        Assert.True(MainMenu.thisObject.isActiveAndEnabled);
    }

    /// <summary>A second shed of 6 pigs in the player's starting assets, as the asset form would save it.</summary>
    public static void SecondShed() { Sheds(2); }

    /// <summary>Sheds 2 to the given number, of 6 pigs each, in the player's starting assets.</summary>
    public static void Sheds(int count)
    {
        for (int n = 2; n <= count; n++)
            SqliteManager.thisObject.insertquery("insert into dp2_profile_asset (iddp2_player_profile,iddp2_players,iddp1_asset,asset_name,area,value,piglet_capacity,ownership,watersource,is_active) select iddp2_player_profile,iddp2_players,1,'Shed " + n + "',6,30000,6,ownership,watersource,1 from dp2_profile_asset where asset_name = 'Shed 1'");
    }

    /// <summary>From the main menu: a new game of this year's first month, in the game scene.</summary>
    public static void NewGame()
    {
        Do("call MainMenu.NewgameButton", "call selectYearAndSeson.Ok_button", "wait 1");
        Assert.Equal("fattening_scene", Do("scene"));
    }

    /// <summary>In the game scene: the guide closed, Shed 1 planned for the given Desi pigs and the plan saved.</summary>
    public static void Plan(int pigs = 1)
    {
        Do("call close_dialouges.clse_dialouge_box", "call CropPlanning.StartPlaning", "call close_dialouges.clse_dialouge_box",
           "pick AddPlotsInPlotDisplyList.PlotList 1", "call AddPlotsInPlotDisplyList.particular_plot_id",
           "call CropManager.CropsButton_script.0.select_crop CropManager.pig_types.0", "type pig_count_popup.pig_cnt " + pigs,
           "call pig_count_popup.pig_count_input", "call close_dialouges.clse_dialouge_box", "call CropPlanning.StartPlaning",
           "call CropPlanning.saveCropPlan_Yes_button");
    }

    /// <summary>A player's new game with Shed 1 planned and fattening started (one pig fits the cash; two ask for a loan instead), the guide closed.</summary>
    public static void StartFattening(int pigs = 1)
    {
        Profile();
        NewGame();
        Plan(pigs);
        Do("call Cultivation.CheckAllPlotsArePlanedORNot", "call close_dialouges.clse_dialouge_box");
    }

    /// <summary>A good practice from its button: the form saved with its rows as given, the video played and the success popup closed.</summary>
    public static void Practice(string button)
    {
        Do("call GudPratice." + button, "call GudPratice.goodPratice_save_Button", "wait 3", "call GudPratice.gud_pratice_successfullyPoP_Up_Ok_btn");
    }

    /// <summary>A table's header row and template row as the scene holds them, each with a cell: the rows that closing its form keeps.</summary>
    public static GameObject[] KeptRows(GameObject table)
    {
        return new[] { "Row_cloums_name", "Row1" }.Select(n => { var row = new GameObject(n); row.transform.SetParent(table.transform, false); new GameObject("cell").transform.SetParent(row.transform, false); return row; }).ToArray();
    }

    /// <summary>Each kept row still holds its cell.</summary>
    public static void KeepCells(GameObject[] rows) { Assert.All(rows, r => Assert.Equal(1, r.transform.childCount)); }

    public static System.Collections.Generic.Dictionary<string, string> Row(string sql) { return SqliteManager.thisObject.getrow(sql); }
}
