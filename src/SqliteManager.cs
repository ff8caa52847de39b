/*
 * Keeps one instance alive across scene loads and runs SQL text against a SQLite file, returning
 * rows as dictionaries of strings. Start picks the file path, copying the packaged database into
 * persistent storage on Android the first time, and builds the connection string every query uses.
 * Writes open a fresh connection inside a transaction, while reads reuse the shared connection
 * idbconn, opening and closing it around each query. Start must have run before any query method,
 * since the connection string and idbconn are set only there.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using Mono.Data.Sqlite;
using System.Data;


public class SqliteManager : MonoBehaviour
{
    string connectionstring;
    string file_path;

    public static SqliteManager thisObject;
    SqliteConnection idbconn;

    void Awake()
    {
        // The first instance becomes thisObject and survives scene loads; any later copy destroys
        // its own GameObject at once.
        if (thisObject)
            DestroyImmediate(gameObject);
        else
        {
            DontDestroyOnLoad(gameObject);
            thisObject = this;
        }
    }

    void Start()
    {
        try
        {
            string data_dir = Application.dataPath;

            string DB_File_Name = "PP_db.db";

            // Off Android the file is opened beside the game data. On Android it sits inside the
            // APK archive, so it is read through a jar:file URL and written to persistentDataPath
            // once; later runs reuse that copy.
            if (Application.platform != RuntimePlatform.Android)
            {
                file_path = data_dir + "/" + DB_File_Name;
            }
            else
            {
                file_path = Application.persistentDataPath + "/" + DB_File_Name;
                if (!File.Exists(file_path))
                {
                    WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DB_File_Name);
                    // Waits in a loop on the main thread until the read finishes, so the bytes are
                    // complete before they are written.
                    while (!loadDB.isDone) { }
                    System.IO.File.WriteAllBytes(file_path, loadDB.bytes);
                }
            }

            connectionstring = "URI=file:" + file_path;

            // The connection is created but not opened here. Any exception is only printed, which
            // leaves the fields unset.
            idbconn = new SqliteConnection(connectionstring);
        }
        catch (System.Exception ex)
        {
            print(ex.ToString());
        }
    }

    public int insertquery(string query)
    {
        int ret = 0;
        using (SqliteConnection _connection = new SqliteConnection(connectionstring))
        {
            _connection.Open();
            // Commits only when at least one row was affected, otherwise rolls back. After an
            // exception it rolls back, prints it and returns 0 if the statement itself threw.
            System.Data.Common.DbTransaction trns = _connection.BeginTransaction();
            try
            {
                using (SqliteCommand _command = _connection.CreateCommand())
                {
                    _command.CommandText = query;
                    ret = _command.ExecuteNonQuery();
                    if (ret > 0)
                        trns.Commit();
                    else
                        trns.Rollback();
                }
            }
            catch (System.Exception ex)
            {
                trns.Rollback();
                print(ex.ToString());
            }
            _connection.Close();
        }
        return ret;
    }

    public long insert_query(string query)
    {
        // The select is appended with no separator, so the caller's text must end with a
        // semicolon. last_insert_rowid is per connection, and this connection is fresh, so it
        // reports the row inserted here.
        query += "select last_insert_rowid() last_id;";
        long lastInsertId = 0;
        using (SqliteConnection _connection = new SqliteConnection(connectionstring))
        {
            _connection.Open();
            System.Data.Common.DbTransaction trns = _connection.BeginTransaction();
            try
            {
                using (SqliteCommand _command = _connection.CreateCommand())
                {
                    _command.CommandText = query;
                    // ExecuteScalar gives the select's single value. A cast failure is caught,
                    // leaving the result 0 and the transaction rolled back.
                    lastInsertId = (long)_command.ExecuteScalar();
                    if (lastInsertId > 0)
                        trns.Commit();
                    else
                        trns.Rollback();
                }
            }
            catch (System.Exception ex)
            {
                trns.Rollback();
                print(ex.ToString());
            }
            _connection.Close();
        }
        return lastInsertId;
    }

    void insertname()
    {
        // Inserts a fixed name 'aa' into the user table on its own connection.
        using (IDbConnection dbcon = new SqliteConnection(connectionstring))
        {
            dbcon.Open();

            using (IDbCommand cmnd = dbcon.CreateCommand())
            {
                cmnd.CommandText = "insert into user(name) values('aa');";
                cmnd.ExecuteScalar();
                dbcon.Close();
            }
        }
    }


    public Dictionary<string, string> getrow(string query)
    {
        // Returns the row stored under index 0, or an empty dictionary when the query gives no
        // rows.
        Dictionary<int, Dictionary<string, string>> dic = getallrows(query);
        if (dic.Count > 0)
            return dic[0];
        return new Dictionary<string, string>();
    }

    public Dictionary<int, Dictionary<string, string>> getallrows(string query)
    {
        Dictionary<int, Dictionary<string, string>> dic = new Dictionary<int, Dictionary<string, string>>();
        // The shared connection is closed in finally, even when the query throws.
        idbconn.Open();
        try
        {
            using (SqliteCommand cmnd = idbconn.CreateCommand())
            {
                cmnd.CommandText = query;
                using (SqliteDataReader reader = cmnd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        // Rows are keyed 0, 1, 2 in read order.
                        int x = 0;
                        while (reader.Read())
                        {
                            Dictionary<string, string> row = new Dictionary<string, string>();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                // A NULL column becomes an empty string, the same as empty text.
                                string value = string.Empty;
                                if (!reader.IsDBNull(i))
                                {
                                    // Chooses a getter by the column's .NET type name; other types
                                    // fall to GetString. Numbers use ToString with the current
                                    // culture, so a double of 2.5 may read "2,5" in some locales.
                                    // An Int64 read that throws falls back to GetFloat.
                                    switch (reader.GetFieldType(i).ToString())
                                    {
                                        case "System.Int64":
                                            try
                                            {
                                                value = reader.GetInt64(i).ToString();
                                            }
                                            catch (System.Exception)
                                            {
                                                value = reader.GetFloat(i).ToString();
                                            }
                                            break;
                                        case "System.Int32":
                                            value = reader.GetInt32(i).ToString();
                                            break;
                                        case "System.Double":
                                            value = reader.GetDouble(i).ToString();
                                            break;
                                        default:
                                            value = reader.GetString(i);
                                            break;
                                    }

                                }
                                // Add throws on a repeated column name, such as two columns both
                                // named id in a join.
                                row.Add(reader.GetName(i), value);
                            }
                            dic.Add(x, row);
                            x++;
                        }
                    }
                    reader.Close();
                }

                cmnd.Dispose();
            }
        }
        finally
        {
            idbconn.Close();
        }
        return dic;
    }


    public string getvideoname(string state_id, string practice_id, string crop_ids)
    {
        Dictionary<int, string> dic = new Dictionary<int, string>();
        int x = 0;
        idbconn.Open();
        try
        {
            using (SqliteCommand cmnd = idbconn.CreateCommand())
            {
                // The parameters are bound once on this command and reused by all three queries
                // below.
                cmnd.Parameters.AddWithValue("@state_id", state_id);
                cmnd.Parameters.AddWithValue("@practice_id", practice_id);
                string crop_params = addcropparameters(cmnd, crop_ids);
                // First tries rows matching state, practice and any listed crop.
                string query = "SELECT video_name FROM dp3_good_practices_videos where state_id = @state_id and practice_id = @practice_id and crop_id in (" + crop_params + ") and is_active = 1";
                cmnd.CommandText = query;
                using (SqliteDataReader reader = cmnd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            dic.Add(x, reader.GetString(0));
                            x++;
                        }
                        reader.Close();
                    }
                    else
                    {
                        reader.Close();
                        // With no match, drops the state filter.
                        query = "SELECT video_name FROM dp3_good_practices_videos where practice_id = @practice_id and crop_id in (" + crop_params + ") and is_active = 1";
                        cmnd.CommandText = query;
                        SqliteDataReader reader1 = cmnd.ExecuteReader();
                        if (reader1.HasRows)
                        {
                            while (reader1.Read())
                            {
                                dic.Add(x, reader1.GetString(0));
                                x++;
                            }
                            reader1.Close();
                        }
                        else
                        {
                            reader1.Close();

                            // Still nothing, so drops the crop filter and keeps only practice and
                            // the active flag.
                            query = "SELECT video_name FROM dp3_good_practices_videos where practice_id = @practice_id and is_active = 1";
                            cmnd.CommandText = query;
                            SqliteDataReader reader2 = cmnd.ExecuteReader();
                            if (reader2.HasRows)
                            {
                                while (reader2.Read())
                                {
                                    dic.Add(x, reader2.GetString(0));
                                    x++;
                                }
                            }
                            reader2.Close();
                        }

                    }
                }
            }
        }
        finally
        {
            idbconn.Close();
        }
        // The integer Range excludes its maximum, so rnd is 0..Count-1. With no rows at all, Count
        // is 0 and an empty name is returned.
        int rnd = Random.Range(0, dic.Count);
        return dic.Count > 0 ? dic[rnd] : string.Empty;
    }

    string addcropparameters(SqliteCommand cmnd, string crop_ids)
    {
        // Creates one parameter per comma-separated id, trimmed: "1, 2,3" gives "@crop_id0,
        // @crop_id1, @crop_id2" bound to "1", "2", "3". A null or empty list gives one parameter
        // bound to an empty string.
        string[] ids = (crop_ids ?? string.Empty).Split(',');
        string names = string.Empty;
        for (int i = 0; i < ids.Length; i++)
        {
            if (i > 0)
                names += ", ";
            names += "@crop_id" + i;
            cmnd.Parameters.AddWithValue("@crop_id" + i, ids[i].Trim());
        }
        return names;
    }


    void getnames()
    {
        using (IDbConnection dbcon = new SqliteConnection(connectionstring))
        {
            dbcon.Open();

            using (IDbCommand cmnd = dbcon.CreateCommand())
            {
                // Reads the second column (index 1) of each user row as a string and joins them
                // into a local string, each preceded by "--".
                cmnd.CommandText = "select * from user";
                using (IDataReader reader = cmnd.ExecuteReader())
                {

                    string s = string.Empty;
                    while (reader.Read())
                    {
                        s = s + "--" + reader.GetString(1);
                    }
                    dbcon.Close();
                    reader.Close();
                }
            }
        }
    }

    void Update()
    {

    }
}
