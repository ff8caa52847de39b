/*
 * Unit tests of SqliteManager against a PP_db.db made for each test in its own temp folder,
 * holding a table t and one video row. Open resets the engine, clears the static thisObject,
 * points Application.dataPath at that folder and runs one frame, so the new component can register
 * as thisObject before it is returned. The tests then check how reads, inserts and failures
 * behave.
 */
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

public class SqliteManagerTests
{
    /// <summary>A fresh SqliteManager on a small database of its own.</summary>
    static SqliteManager Open()
    {
        Engine.Reset();
        SqliteManager.thisObject = null;
        var dir = Path.Combine(Path.GetTempPath(), "sm-" + Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        using (var c = new SqliteConnection("URI=file:" + Path.Combine(dir, "PP_db.db")))
        {
            c.Open();
            var cmd = c.CreateCommand();
            cmd.CommandText = "CREATE TABLE t (id INTEGER PRIMARY KEY, name TEXT, v DOUBLE); INSERT INTO t VALUES (1, 'a', 2.5);" +
                "CREATE TABLE dp3_good_practices_videos (state_id INTEGER, practice_id INTEGER, crop_id INTEGER, video_name TEXT, is_active INTEGER); INSERT INTO dp3_good_practices_videos VALUES (1, 1, 1, NULL, 1);";
            cmd.ExecuteNonQuery();
        }
        Application.dataPath = dir;
        new GameObject("db").AddComponent<SqliteManager>();
        Engine.Frame(0.02f);
        return SqliteManager.thisObject;
    }

    [Fact]
    public void Reads_rows_and_swallows_a_failing_insert()
    {
        var sm = Open();
        Assert.Equal("a", sm.getrow("select name from t where id = 1")["name"]);
        var all = sm.getallrows("select * from t");
        Assert.Single(all);
        Assert.Equal("2.5", all[0]["v"]);
        Assert.Empty(sm.getallrows("select * from t where id = 2"));
        // A failing insert returns 0 instead of throwing, while a good insert returns 1.
        Assert.Equal(0, sm.insertquery("insert into missing_table values (1)"));
        Assert.Equal(1, sm.insertquery("insert into t (name, v) values ('b', 1)"));
    }

    [Fact]
    public void A_failing_read_leaves_the_connection_closed_for_the_next_and_no_video_gives_an_empty_name()
    {
        var sm = Open();
        // A failing read throws, yet the next read on the same manager still returns the row.
        Assert.ThrowsAny<System.Exception>(() => sm.getallrows("select * from missing_table"));
        Assert.Single(sm.getallrows("select * from t"));
        // The video row whose name is NULL throws, while a lookup that matches no row returns an
        // empty string.
        Assert.ThrowsAny<System.Exception>(() => sm.getvideoname("1", "1", "1"));
        Assert.Single(sm.getallrows("select * from t"));
        Assert.Equal("", sm.getvideoname("1", "2", "1"));
    }
}
