using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

public class SqliteManagerTests
{
    [Fact]
    public void Reads_rows_and_swallows_a_failing_insert()
    {
        Engine.Reset();
        SqliteManager.thisObject = null;
        var dir = Path.Combine(Path.GetTempPath(), "sm-" + Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        using (var c = new SqliteConnection("URI=file:" + Path.Combine(dir, "PP_db.db")))
        {
            c.Open();
            var cmd = c.CreateCommand();
            cmd.CommandText = "CREATE TABLE t (id INTEGER PRIMARY KEY, name TEXT, v DOUBLE); INSERT INTO t VALUES (1, 'a', 2.5);";
            cmd.ExecuteNonQuery();
        }
        Application.dataPath = dir;
        new GameObject("db").AddComponent<SqliteManager>();
        Engine.Frame(0.02f);
        var sm = SqliteManager.thisObject;

        Assert.Equal("a", sm.getrow("select name from t where id = 1")["name"]);
        var all = sm.getallrows("select * from t");
        Assert.Single(all);
        Assert.Equal("2.5", all[0]["v"]);
        Assert.Empty(sm.getallrows("select * from t where id = 2"));
        Assert.Equal(0, sm.insertquery("insert into missing_table values (1)"));
        Assert.Equal(1, sm.insertquery("insert into t (name, v) values ('b', 1)"));
    }
}
