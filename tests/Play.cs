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
        Dir = Path.Combine(Path.GetTempPath(), "play-" + Path.GetRandomFileName());
        Program.Open(Dir);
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

    public static System.Collections.Generic.Dictionary<string, string> Row(string sql) { return SqliteManager.thisObject.getrow(sql); }
}
