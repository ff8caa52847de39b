// Stand-in for the game's server. The real server is not rebuilt: this small HTTP server, bound to
// 127.0.0.1, answers the six calls the game makes (register, datalogin, sync, datadownload, onlinesync,
// saveassetdetails; see reference/server.md) only from what it was sent, and keeps what it was sent in
// a JSON file of its own between runs. It holds no canned players or rows.
//
// Every reply is HTTP 200 with a JSON object, because the game first parses every reply with
// JsonUtility.FromJson<Response> (status, table_name, message, player_id: all strings) and only logs
// transport errors. The body is read as JSON whatever the Content-Type, since the game never sends its
// headers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Server : IDisposable
    {
        // The six tables whose key the game's download takes from a local_* field
        // (Newpostjson.datadownload_helper): table -> (key column, field the game reads).
        static readonly Dictionary<string, string[]> LocalKeys = new Dictionary<string, string[]>
        {
            { "dp2_player_profile", new[] { "iddp2_player_profile", "local_profile_id" } },
            { "dp3_games", new[] { "iddp3_games", "local_game_id" } },
            { "dp2_farm_family", new[] { "iddp2_farm_family", "local_farm_family" } },
            { "dp2_family_asset", new[] { "iddp2_family_assets", "local_family_asset" } },
            { "dp3_loan", new[] { "iddp3_loan", "local_loan_id" } },
            { "dp3_fattening", new[] { "iddp3_fattening", "local_fattening_id" } },
        };

        readonly object gate = new object();
        readonly string dataFile;
        HttpListener listener;
        Thread loop;
        // { "next_player_id": "n", "registrations": {id: {...}}, "assets": [ ... ],
        //   "tables": { table: { "<iddp2_players>/<key>": {col: "val"} } } }
        JObject store;

        public Server(int port, string dataFile)
        {
            if (port < 0 || port > 65535) throw new ArgumentOutOfRangeException(nameof(port));
            Port = port;
            this.dataFile = Path.GetFullPath(string.IsNullOrEmpty(dataFile) ? "gameserver.json" : dataFile);
        }

        /// <summary>The port it listens on (a free one is chosen at Start when 0 was given).</summary>
        public int Port { get; private set; }

        public string DataFile => dataFile;

        public void Start()
        {
            lock (gate)
            {
                if (listener != null) return;
                store = Load(dataFile);
                if (Port == 0) Port = FreePort();
                var l = new HttpListener();
                l.Prefixes.Add("http://127.0.0.1:" + Port + "/");
                try { l.Start(); }
                catch (Exception) { try { l.Close(); } catch (Exception) { } throw; }
                listener = l;
                loop = new Thread(() => Serve(l)) { IsBackground = true, Name = "GameServer" };
                loop.Start();
            }
        }

        public void Stop()
        {
            HttpListener l;
            Thread t;
            lock (gate)
            {
                l = listener; t = loop;
                listener = null; loop = null;
            }
            if (l == null) return;
            try { l.Stop(); l.Close(); } catch (Exception) { }
            if (t != null && t != Thread.CurrentThread) t.Join(2000);
        }

        public void Dispose() => Stop();

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        void Serve(HttpListener l)
        {
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); }
                catch (Exception) { break; }
                ThreadPool.QueueUserWorkItem(_ => Reply(ctx));
            }
        }

        void Reply(HttpListenerContext ctx)
        {
            string reply;
            try
            {
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream, new UTF8Encoding(false)))
                    body = reader.ReadToEnd();
                string method = ctx.Request.HttpMethod.ToUpperInvariant();
                reply = method == "PUT" || method == "POST"
                    ? Answer(ctx.Request.Url.AbsolutePath, body)
                    : Obj("status", "0", "message", "unknown call").ToString(Formatting.None);
            }
            catch (Exception e)
            {
                reply = Obj("status", "0", "message", "server error: " + e.Message).ToString(Formatting.None);
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.StatusCode = 200;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.OutputStream.Close();
            }
            catch (Exception) { }
        }

        /// <summary>Answers one call (path and JSON body) and returns the reply text; the HTTP
        /// handler uses it, and tests may call it directly.</summary>
        public string Answer(string path, string body)
        {
            path = (path ?? "").TrimEnd('/').ToLowerInvariant();
            JObject req = null;
            try
            {
                var token = JToken.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body.Trim('\uFEFF', ' ', '\r', '\n', '\t'));
                req = token as JObject;
            }
            catch (JsonException) { }

            JObject res;
            lock (gate)
            {
                if (store == null) store = Load(dataFile);
                if (req == null)
                    res = path == "/api/register"
                        ? Obj("status", "2", "message", "The request body is not a JSON object.")
                        : Obj("status", "0", "message", "The request body is not a JSON object.");
                else switch (path)
                {
                    case "/api/register": res = Register(req); break;
                    case "/game/api/datalogin": res = DataLogin(req); break;
                    case "/game/api/sync": res = Sync(req); break;
                    case "/game/api/datadownload": res = DataDownload(req); break;
                    case "/game/api/onlinesync": res = OnlineSync(req); break;
                    case "/pashupalan/api/saveassetdetails": res = SaveAsset(req); break;
                    default: res = Obj("status", "0", "message", "unknown call"); break;
                }
            }
            return res.ToString(Formatting.None);
        }

        // ---- the six calls ----

        JObject Register(JObject req)
        {
            string name = Str(req["name"]), mobile = Str(req["mobile"]).Trim(), email = Str(req["email"]).Trim();
            string username = Str(req["username"]).Trim(), password = Str(req["password"]);
            if (username == "" || password == "")
                return Obj("status", "2", "message", "Username and password are required.");

            // Same order as the game's checks of the reply (PostJSON.DetailsAndResponses.cs: email, mobile, username).
            var players = Players().ToList();
            if (email != "" && players.Any(p => Eq(Str(p["email"]).Trim(), email)))
                return Obj("status", "0", "message", "Email already exists.");
            if (mobile != "" && players.Any(p => Str(p["mobile"]).Trim() == mobile))
                return Obj("status", "0", "message", "Mobile already exists.");
            if (players.Any(p => Eq(Str(p["username"]).Trim(), username)))
                return Obj("status", "0", "message", "Username already exists.");

            long id = NextPlayerId();
            string sid = id.ToString(CultureInfo.InvariantCulture);
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            string age = Str(req["age"]);
            // The game's own insert after a successful register (PostJSON.DetailsAndResponses.cs, "regrister") stores
            // dob as today minus age years and the password as Base64 of UTF-8.
            string dob = int.TryParse(age, out int years) && years >= 0 && years < 200
                ? DateTime.Now.AddYears(-years).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                : Str(req["dob"]);
            var row = Obj(
                "iddp2_players", sid, "name", name, "mobile", mobile, "email", email,
                "gender", Str(req["gender"]), "dob", dob, "age", age, "username", username,
                "password", Convert.ToBase64String(Encoding.UTF8.GetBytes(password)),
                "iddp1_languages", Str(req["language_id"]), "iddp1_state", Str(req["state_id"]),
                "game_level", "1", "is_active", "1", "created_date", now, "modified_date", now);
            Table("dp2_players")[sid + "/" + sid] = row;

            var kept = (JObject)req.DeepClone();
            kept.Remove("password");
            kept.Remove("confirmPasswrd");
            kept["player_id"] = sid;
            kept["registered"] = now;
            Section("registrations")[sid] = kept;
            Save();
            return Obj("status", "1", "player_id", sid, "message", "Registered.");
        }

        JObject DataLogin(JObject req)
        {
            string username = Str(req["username"]).Trim(), password = Str(req["password"]);
            string encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(password));
            // Like the game's local login (Login.cs): active row, username without case, password as
            // stored by the game (Base64 of UTF-8).
            var match = Players().FirstOrDefault(p =>
                Str(p["is_active"]) != "0" && Eq(Str(p["username"]).Trim(), username) && Str(p["password"]) == encoded);
            return match == null
                ? Obj("status", "0", "message", "Invalid username or password.")
                : Obj("status", "1", "player_id", Str(match["iddp2_players"]), "message", "Login successful.");
        }

        JObject Sync(JObject req)
        {
            int stored = 0;
            foreach (var table in req.Properties())
            {
                if (!IsName(table.Name))
                    return Obj("status", "0", "message", "Bad table name: " + table.Name);
                IEnumerable<JToken> rows = table.Value is JObject o ? o.Properties().Select(p => p.Value)
                    : table.Value is JArray a ? a : Enumerable.Empty<JToken>();
                foreach (var r in rows.OfType<JObject>())
                {
                    var row = new JObject();
                    foreach (var p in r.Properties()) row[p.Name] = Str(p.Value);
                    string keyCol = KeyColumn(table.Name, row);
                    if (keyCol == null)
                        return Obj("status", "0", "message", "Row of " + table.Name + " has no id column.");
                    Table(table.Name)[Str(row["iddp2_players"]) + "/" + Str(row[keyCol])] = row;
                    stored++;
                }
            }
            if (stored > 0) Save();
            return Obj("status", "1", "message", stored + " rows stored.");
        }

        JObject DataDownload(JObject req)
        {
            string playerId = Str(req["player_id"]), table = Str(req["table_name"]);
            var rows = new JArray();
            if (IsName(table) && playerId != "")
            {
                var tables = (JObject)store["tables"];
                var t = tables[table] as JObject;
                if (t != null)
                    foreach (var p in t.Properties())
                    {
                        var row = (JObject)p.Value.DeepClone();
                        if (Str(row["iddp2_players"]) != playerId) continue;
                        if (LocalKeys.TryGetValue(table, out var lk) && row[lk[1]] == null)
                            row[lk[1]] = Str(row[lk[0]]);
                        rows.Add(row);
                    }
            }
            var res = Obj("status", "1", "player_id", playerId, "table_name", table);
            res["data"] = new JArray(new JObject { ["table_name"] = table, ["table_data"] = rows });
            return res;
        }

        JObject OnlineSync(JObject req)
        {
            // Newpostjson.onlinesync_helper inserts the rows of created_data and updates those of
            // modified_data, lists of {table_name, table_data:[rows]}: here the player's rows created at
            // or after scn, and those modified at or after it (created before). scn and the rows'
            // created_date / modified_date are the game's "yyyy-MM-dd HH:mm:ss" texts (scn may be a bare
            // "yyyy-MM-dd"), so they compare as strings.
            string playerId = Str(req["player_id"]), scn = Str(req["scn"]);
            JArray created = new JArray(), modified = new JArray();
            foreach (var t in ((JObject)store["tables"]).Properties())
            {
                var rows = ((JObject)t.Value).Properties().Select(p => (JObject)p.Value.DeepClone())
                    .Where(r => playerId != "" && Str(r["iddp2_players"]) == playerId).ToList();
                var c = rows.Where(r => string.CompareOrdinal(Str(r["created_date"]), scn) >= 0).ToList();
                var m = rows.Except(c).Where(r => string.CompareOrdinal(Str(r["modified_date"]), scn) >= 0).ToList();
                if (c.Count > 0) created.Add(new JObject { ["table_name"] = t.Name, ["table_data"] = new JArray(c) });
                if (m.Count > 0) modified.Add(new JObject { ["table_name"] = t.Name, ["table_data"] = new JArray(m) });
            }
            var res = Obj("status", "1", "player_id", playerId, "message", created.Count + modified.Count == 0 ? "No changes." : "Changes since " + scn + ".");
            res["created_data"] = created;
            res["modified_data"] = modified;
            return res;
        }

        JObject SaveAsset(JObject req)
        {
            var kept = (JObject)req.DeepClone();
            kept["received"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            ((JArray)store["assets"]).Add(kept);
            Save();
            return Obj("status", "1", "message", "Asset details saved.");
        }

        // ---- store ----

        IEnumerable<JObject> Players()
        {
            var t = ((JObject)store["tables"])["dp2_players"] as JObject;
            return t == null ? Enumerable.Empty<JObject>() : t.Properties().Select(p => p.Value).OfType<JObject>();
        }

        long NextPlayerId()
        {
            long next = long.TryParse(Str(store["next_player_id"]), out long n) ? n : 1;
            foreach (var p in Players())
                if (long.TryParse(Str(p["iddp2_players"]), out long used) && used >= next) next = used + 1;
            store["next_player_id"] = (next + 1).ToString(CultureInfo.InvariantCulture);
            return next;
        }

        JObject Table(string name)
        {
            var tables = (JObject)store["tables"];
            if (!(tables[name] is JObject t)) tables[name] = t = new JObject();
            return t;
        }

        JObject Section(string name)
        {
            if (!(store[name] is JObject s)) store[name] = s = new JObject();
            return s;
        }

        // The table's key column: "id" + table name when the row has it (dp3_games -> iddp3_games),
        // else the first "id..." column (dp2_family_asset -> iddp2_family_assets).
        static string KeyColumn(string table, JObject row)
        {
            if (row["id" + table] != null) return "id" + table;
            return row.Properties().Select(p => p.Name).FirstOrDefault(n => n.StartsWith("id", StringComparison.Ordinal));
        }

        static JObject Load(string file)
        {
            JObject s = null;
            if (File.Exists(file))
            {
                string text = File.ReadAllText(file, Encoding.UTF8);
                if (!string.IsNullOrWhiteSpace(text))
                {
                    try { s = JObject.Parse(text); }
                    catch (JsonException e) { throw new InvalidDataException("Game server data file " + file + " is not valid JSON: " + e.Message, e); }
                }
            }
            s = s ?? new JObject();
            if (!(s["tables"] is JObject)) s["tables"] = new JObject();
            if (!(s["registrations"] is JObject)) s["registrations"] = new JObject();
            if (!(s["assets"] is JArray)) s["assets"] = new JArray();
            if (s["next_player_id"] == null) s["next_player_id"] = "1";
            return s;
        }

        void Save()
        {
            string dir = Path.GetDirectoryName(dataFile);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            string tmp = dataFile + ".tmp";
            File.WriteAllText(tmp, store.ToString(Formatting.Indented), new UTF8Encoding(false));
            if (File.Exists(dataFile)) File.Delete(dataFile);
            File.Move(tmp, dataFile);
        }

        // ---- helpers ----

        static string Str(JToken t)
        {
            if (t == null || t.Type == JTokenType.Null || t.Type == JTokenType.Undefined) return "";
            if (t.Type == JTokenType.Boolean) return (bool)t ? "1" : "0";
            if (t is JValue v)
            {
                if (v.Value is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
                return Convert.ToString(v.Value, CultureInfo.InvariantCulture) ?? "";
            }
            return t.ToString(Formatting.None);
        }

        static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        static bool IsName(string s) => !string.IsNullOrEmpty(s) && s.All(c => c == '_' || (c < 128 && char.IsLetterOrDigit(c)));

        static JObject Obj(params string[] kv)
        {
            var o = new JObject();
            for (int i = 0; i + 1 < kv.Length; i += 2) o[kv[i]] = kv[i + 1];
            return o;
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            int port = 5080;
            if (!string.IsNullOrEmpty(portText) && (!int.TryParse(portText, out port) || port < 0 || port > 65535))
            {
                Console.Error.WriteLine("Bad port: " + portText);
                return 2;
            }
            string data = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("GAME_SERVER_DATA");
            if (string.IsNullOrEmpty(data)) data = Path.Combine(Environment.CurrentDirectory, "gameserver.json");

            var server = new Server(port, data);
            try { server.Start(); }
            catch (Exception e) when (e is HttpListenerException || e is SocketException || e is IOException)
            {
                Console.Error.WriteLine("Game server stand-in cannot start on port " + port + ": " + e.Message);
                return 1;
            }
            Console.WriteLine("Game server stand-in listening on http://127.0.0.1:" + server.Port + "/ (data: " + server.DataFile + ")");
            Console.Out.Flush();

            var done = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            // Runs until stdin closes. When stdin is /dev/null (as for a background job of a shell),
            // nobody can close it, so then only Ctrl-C or a signal stops it.
            if (!StdinIsDevNull())
                new Thread(() =>
                {
                    try
                    {
                        var input = Console.OpenStandardInput();
                        var buf = new byte[256];
                        while (input.Read(buf, 0, buf.Length) > 0) { }
                    }
                    catch (Exception) { }
                    done.Set();
                }) { IsBackground = true }.Start();
            done.WaitOne();
            server.Stop();
            return 0;
        }

        [System.Runtime.InteropServices.DllImport("libc", SetLastError = true)]
        static extern int readlink(string path, byte[] buffer, int size);

        static bool StdinIsDevNull()
        {
            try
            {
                var buf = new byte[256];
                int n = readlink("/proc/self/fd/0", buf, buf.Length);
                return n > 0 && Encoding.ASCII.GetString(buf, 0, n) == "/dev/null";
            }
            catch (Exception) { return false; }
        }
    }
}
