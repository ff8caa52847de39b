// Stand-in for the Unity engine: the runtime services the scripts call — time on a simulated clock,
// the log, application paths and reachability, PlayerPrefs kept in a file, input fed by the host,
// random numbers, math, resources and the asset types (which only keep their values).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float unscaledTime { get { return realtimeSinceStartup; } }
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt; realtimeSinceStartup += dt;
            deltaTime = dt * timeScale; time += deltaTime; frameCount++;
        }
        internal static void Reset() { time = 0; deltaTime = 0; realtimeSinceStartup = 0; frameCount = 0; timeScale = 1; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>Every message logged, with its type; the host prints them.</summary>
        public static readonly List<KeyValuePair<LogType, string>> logs = new List<KeyValuePair<LogType, string>>();
        public static event Action<LogType, string> logged;
        static void Add(LogType t, object m) { var s = m == null ? "Null" : m.ToString(); logs.Add(new KeyValuePair<LogType, string>(t, s)); logged?.Invoke(t, s); }
        public static void Log(object m) { Add(LogType.Log, m); }
        public static void Log(object m, Object ctx) { Add(LogType.Log, m); }
        public static void LogFormat(string f, params object[] a) { Add(LogType.Log, string.Format(f, a)); }
        public static void LogWarning(object m) { Add(LogType.Warning, m); }
        public static void LogWarning(object m, Object ctx) { Add(LogType.Warning, m); }
        public static void LogError(object m) { Add(LogType.Error, m); }
        public static void LogError(object m, Object ctx) { Add(LogType.Error, m); }
        public static void LogErrorFormat(string f, params object[] a) { Add(LogType.Error, string.Format(f, a)); }
        public static void LogException(Exception e) { Add(LogType.Exception, e.ToString()); }
        public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>The folder that holds the game's data (PP_db.db); the host sets it.</summary>
        public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
        public static string persistentDataPath { get { return dataPath; } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static string version { get { return "1.0"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        /// <summary>Reachable only when a game server is set (GAME_SERVER_URL): there is no other network here.</summary>
        public static NetworkReachability internetReachability
        {
            get { return string.IsNullOrEmpty(Networking.UnityWebRequest.ServerUrl) ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
        public static bool quitRequested { get; internal set; }
        public static event Action quitting;
        public static void Quit() { if (!quitRequested) { quitRequested = true; quitting?.Invoke(); } }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    /// <summary>Kept in a file beside the game's data, like a player's preferences.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;
        static string FilePath { get { return Path.Combine(Application.dataPath, "PlayerPrefs.json"); } }
        static Dictionary<string, string> V
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath) ? Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, string>() : new Dictionary<string, string>();
                }
                return values;
            }
        }
        public static void Save() { Directory.CreateDirectory(Path.GetDirectoryName(FilePath)); File.WriteAllText(FilePath, Newtonsoft.Json.JsonConvert.SerializeObject(V, Newtonsoft.Json.Formatting.Indented)); }
        static void Set(string k, string v) { V[k] = v; Save(); }
        public static void SetInt(string k, int v) { Set(k, v.ToString()); }
        public static void SetFloat(string k, float v) { Set(k, v.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string k, string v) { Set(k, v ?? ""); }
        public static int GetInt(string k, int d = 0) { return V.TryGetValue(k, out var s) && int.TryParse(s, out var i) ? i : d; }
        public static float GetFloat(string k, float d = 0) { return V.TryGetValue(k, out var s) && float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : d; }
        public static string GetString(string k, string d = "") { return V.TryGetValue(k, out var s) ? s : d; }
        public static bool HasKey(string k) { return V.ContainsKey(k); }
        public static void DeleteKey(string k) { if (V.Remove(k)) Save(); }
        public static void DeleteAll() { V.Clear(); Save(); }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int fingerId;
    }

    /// <summary>Input the host feeds in: a key pressed for the next frame, touches and the pointer.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();
        static bool mouseDown;
        public static Vector3 mousePosition { get; set; }
        public static void PressKey(KeyCode k) { down.Add(k); }
        public static void Touch(Vector2 at) { touches.Add(new Touch { position = at, phase = TouchPhase.Began }); mousePosition = at; mouseDown = true; }
        internal static void EndFrame() { down.Clear(); touches.Clear(); mouseDown = false; }
        internal static void Reset() { EndFrame(); }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetKey(KeyCode k) { return down.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return false; }
        public static bool GetMouseButtonDown(int b) { return b == 0 && mouseDown; }
        public static bool GetMouseButton(int b) { return b == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int b) { return false; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int i) { return touches[i]; }
        public static float GetAxis(string a) { return 0; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
        public static float value { get { return (float)rng.NextDouble(); } }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Infinity = float.PositiveInfinity;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Ceil(float f) { return (float)Math.Ceiling(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static int Abs(int f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Clamp(float v, float a, float b) { return v < a ? a : v > b ? b : v; }
        public static int Clamp(int v, int a, int b) { return v < a ? a : v > b ? b : v; }
        public static float Clamp01(float v) { return Clamp(v, 0, 1); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float Repeat(float t, float l) { return Clamp(t - Floor(t / l) * l, 0, l); }
        public static float LerpAngle(float a, float b, float t)
        {
            float d = Repeat(b - a, 360); if (d > 180) d -= 360;
            return a + d * Clamp01(t);
        }
        public static float MoveTowards(float c, float t, float m) { return Math.Abs(t - c) <= m ? t : c + Math.Sign(t - c) * m; }
        public static float PingPong(float t, float l) { t = Repeat(t, l * 2); return l - Math.Abs(t - l); }
        public static bool Approximately(float a, float b) { return Math.Abs(a - b) < 1e-6f * Math.Max(1, Math.Max(Math.Abs(a), Math.Abs(b))); }
    }

    // Assets: they only keep their values.
    public class Sprite : Object { public Texture2D texture; public Rect rect; }
    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int w, int h) { width = w; height = h; }
        public Color GetPixel(int x, int y) { return Color.white; }
        public Color32[] GetPixels32() { return new Color32[width * height]; }
        public Color GetPixelBilinear(float u, float v) { return Color.white; }
    }
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Material() { }
        public Material(Material m) { color = m.color; }
        public void SetColor(string n, Color c) { color = c; }
        public void SetFloat(string n, float v) { }
    }
    public class Font : Object { }
    public class AudioClip : Object { public float length; }
    public class Mesh : Object { }
    public class Shader : Object { public static Shader Find(string n) { return new Shader { name = n }; } }

    public static class Resources
    {
        /// <summary>No asset folder ships: a blank asset of the asked type, named by its path, stands in.</summary>
        public static Object Load(string path) { return new Font { name = path }; }
        public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
        public static Object Load(string path, Type t) { var o = (Object)Activator.CreateInstance(t); o.name = path; return o; }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
    public static class Handheld
    {
        /// <summary>Nothing is shown: the path is logged and the call returns as the movie would at its end.</summary>
        public static bool PlayFullScreenMovie(string path, Color bg, FullScreenMovieControlMode c, FullScreenMovieScalingMode s) { Debug.Log("PlayFullScreenMovie " + path); return true; }
        public static bool PlayFullScreenMovie(string path, Color bg, FullScreenMovieControlMode c) { return PlayFullScreenMovie(path, bg, c, FullScreenMovieScalingMode.AspectFit); }
        public static bool PlayFullScreenMovie(string path) { return PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit); }
    }

    public static class JsonUtility
    {
        static readonly Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings { ContractResolver = new FieldsOnly() };
        class FieldsOnly : Newtonsoft.Json.Serialization.DefaultContractResolver
        {
            protected override IList<Newtonsoft.Json.Serialization.JsonProperty> CreateProperties(Type type, Newtonsoft.Json.MemberSerialization ms)
            {
                return type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                    .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    .Select(f => { var p = CreateProperty(f, ms); p.Readable = p.Writable = true; return p; }).ToList();
            }
        }
        public static string ToJson(object o) { return Newtonsoft.Json.JsonConvert.SerializeObject(o, settings); }
        public static string ToJson(object o, bool pretty) { return Newtonsoft.Json.JsonConvert.SerializeObject(o, pretty ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None, settings); }
        public static T FromJson<T>(string json) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, settings); }
        public static object FromJson(string json, Type t) { return Newtonsoft.Json.JsonConvert.DeserializeObject(json, t, settings); }
        public static void FromJsonOverwrite(string json, object o) { Newtonsoft.Json.JsonConvert.PopulateObject(json, o, settings); }
    }
}
