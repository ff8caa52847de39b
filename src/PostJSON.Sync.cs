/*
 * Builds and sends the JSON requests that move game data between the local SQLite store and the
 * game server: an online sync check, a per-table upload, a login and a per-table download. Each
 * method shows the shared loading image, resets the shared form and headers fields, serializes a
 * small dictionary with Json.NET, encodes it as UTF-8 and sends it with a PUT request. Responses
 * go to the WaitForRequest coroutine, which receives a tag naming the calling method. The sync and
 * download calls each handle one table, chosen by sync_cnt and download_cnt as indexes into
 * sync_tables and download_tables.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;
using System.Text;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

public partial class PostJSON : MonoBehaviour
{
    public void onlinesync()
    {
        Newpostjson.thisObject.loadingImage.SetActive(true);
        string baseUrl = "https://game-server.example/game/api/onlinesync";


        if (string.IsNullOrEmpty(baseUrl))
        {
            Debug.LogWarning("BaseUrl value not specified. Post abandoned.");
            return;
        }

        form = new WWWForm();
        headers = form.headers;
        headers["Content-Type"] = "application/json";
        headers["Accept"] = "application/json";

        Dictionary<string, string> ret = SqliteManager.thisObject.getrow("select online_scn from dp1_scn");
        var jsonNeeded = new Dictionary<string, string>();
        jsonNeeded.Add("player_id", PLAYER_ID);
        // Sends the stored online sync point; when dp1_scn has no row, today's date formatted as
        // year-month-day with dashes is sent instead.
        jsonNeeded.Add("scn", (ret.Count > 0 ? ret["online_scn"] : DateTime.Now.ToString("yyyy-MM-dd")));

        string jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(jsonNeeded);

        var data = System.Text.Encoding.UTF8.GetBytes(jsonStr);

        print(jsonStr);

        // UnityWebRequest.Put sends the UTF-8 bytes as the raw request body using the PUT method.
        UnityWebRequest postRequest = UnityWebRequest.Put(baseUrl, data);

        StartCoroutine(WaitForRequest(postRequest, "onlinesync"));
    }

    public void sync()
    {
        Newpostjson.thisObject.loadingImage.SetActive(true);

        string baseUrl = "https://game-server.example/game/api/sync";


        if (string.IsNullOrEmpty(baseUrl))
        {
            Debug.LogWarning("BaseUrl value not specified. Post abandoned.");
            return;
        }

        form = new WWWForm();
        headers = form.headers;
        headers["Content-Type"] = "application/json";
        headers["Accept"] = "application/json";

        // The resulting JSON has the table name as its only key, mapping row keys to
        // column-name/value maps; Json.NET writes the integer row keys as strings, so row 0
        // appears under "0".
        Dictionary<string, Dictionary<int, Dictionary<string, string>>> jsonNeeded = new Dictionary<string, Dictionary<int, Dictionary<string, string>>>();

        var selectLastSyncScn = "select offline_scn from dp1_scn";
        var offlineScn = SqliteManager.thisObject.getrow(selectLastSyncScn);

        // Doubling each single quote keeps the id inside the quoted SQL literals below, so a'b
        // becomes a''b; a null id stays null and concatenates as empty text.
        string playerId = PLAYER_ID == null ? null : PLAYER_ID.Replace("'", "''");

        string selectSql = string.Empty;
        // The player table is matched by player id alone; other tables send only active rows
        // created on or after the stored offline sync point.
        if (sync_tables[sync_cnt] == "dp2_players") {
            selectSql = "select * from dp2_players where iddp2_players = '"+ playerId + "'";
        } else {
            // With no row in dp1_scn nothing has been synced yet, so an empty sync point sends
            // every active row.
            selectSql = "select * from " + sync_tables[sync_cnt] + " where created_date >='" + (offlineScn.Count > 0 ? offlineScn["offline_scn"] : string.Empty) + "' and is_active = 1 and iddp2_players = '"+ playerId + "'" ;
        }

        Dictionary<int, Dictionary<string, string>> ret = SqliteManager.thisObject.getallrows(selectSql);

        // An empty result still adds the table key with an empty map, so the body always names the
        // table being synced.
        if (ret.Count > 0)
        {
            jsonNeeded.Add(sync_tables[sync_cnt], ret);
        }
        else {
            jsonNeeded.Add(sync_tables[sync_cnt], new Dictionary<int, Dictionary<string, string>>());
        }

        string jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(jsonNeeded);

        var data = System.Text.Encoding.UTF8.GetBytes(jsonStr);

        UnityWebRequest postRequest = UnityWebRequest.Put(baseUrl, data);

        StartCoroutine(WaitForRequest(postRequest, "sync"));
    }

    public void datalogin(string username, string pwd)
    {
        Newpostjson.thisObject.loadingImage.SetActive(true);

        string baseUrl = "https://game-server.example/game/api/datalogin";


        if (string.IsNullOrEmpty(baseUrl))
        {
            Debug.LogWarning("BaseUrl value not specified. Post abandoned.");
            return;
        }

        form = new WWWForm();
        headers = form.headers;
        headers["Content-Type"] = "application/json";
        headers["Accept"] = "application/json";

        var jsonNeeded = new Dictionary<string, string>();
        jsonNeeded.Add("username", username);
        jsonNeeded.Add("password", pwd);

        string jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(jsonNeeded);
        var data = System.Text.Encoding.UTF8.GetBytes(jsonStr);
        
        UnityWebRequest postRequest = UnityWebRequest.Put(baseUrl, data);

        StartCoroutine(WaitForRequest(postRequest, "datalogin"));
    }

    public void data_download(string player_id)
    {
        Newpostjson.thisObject.loadingImage.SetActive(true);

        string baseUrl = "https://game-server.example/game/api/datadownload";


        if (string.IsNullOrEmpty(baseUrl))
        {
            Debug.LogWarning("BaseUrl value not specified. Post abandoned.");
            return;
        }

        form = new WWWForm();
        headers = form.headers;
        headers["Content-Type"] = "application/json";
        headers["Accept"] = "application/json";

        var jsonNeeded = new Dictionary<string, string>();
        jsonNeeded.Add("player_id", player_id);
        // One table per request, taken from download_tables at index download_cnt.
        jsonNeeded.Add("table_name", download_tables[download_cnt]);

        string jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(jsonNeeded);
        var data = System.Text.Encoding.UTF8.GetBytes(jsonStr);

        UnityWebRequest postRequest = UnityWebRequest.Put(baseUrl, data);

        StartCoroutine(WaitForRequest(postRequest, "data_download"));
    }
}
