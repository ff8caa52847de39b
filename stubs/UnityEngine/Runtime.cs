// Stand-in for the Unity engine: the runtime services the scripts call — time on a simulated clock,
// the log, application paths and reachability, PlayerPrefs kept in a file, keys fed by the host,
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
        public static float timeScale { get; set; } = 1f;
        internal static void Advance(float dt) { deltaTime = dt * timeScale; time += deltaTime; }
        internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1; }
    }

    /// <summary>
    /// Assert is absent, so Warning, Log and Exception carry numbers one lower than in Unity's
    /// enum.
    /// </summary>
    public enum LogType { Error, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>Every message logged, with its type; the host prints them.</summary>
        public static readonly List<KeyValuePair<LogType, string>> logs = new List<KeyValuePair<LogType, string>>();
        static void Add(LogType t, object m) { logs.Add(new KeyValuePair<LogType, string>(t, m == null ? "Null" : m.ToString())); }
        public static void Log(object m) { Add(LogType.Log, m); }
        public static void LogWarning(object m) { Add(LogType.Warning, m); }
        public static void LogError(object m) { Add(LogType.Error, m); }
        public static void LogException(Exception e) { Add(LogType.Exception, e.ToString()); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>The folder that holds the game's data (PP_db.db); the host sets it.</summary>
        public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
        /// <summary>
        /// Always the same folder as dataPath, unlike Unity, where the two paths differ.
        /// </summary>
        public static string persistentDataPath { get { return dataPath; } }
        /// <summary>
        /// A fixed value: Unity reports the platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        /// <summary>Reachable only when a game server is set (GAME_SERVER_URL): there is no other network here.</summary>
        public static NetworkReachability internetReachability
        {
            get { return string.IsNullOrEmpty(Networking.UnityWebRequest.ServerUrl) ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
        public static bool quitRequested { get; internal set; }
        public static void Quit() { quitRequested = true; }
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
        static void Save() { Directory.CreateDirectory(Path.GetDirectoryName(FilePath)); File.WriteAllText(FilePath, Newtonsoft.Json.JsonConvert.SerializeObject(V, Newtonsoft.Json.Formatting.Indented)); }
        /// <summary>
        /// The file is written on every set, unlike Unity, which writes preferences on quit or on
        /// PlayerPrefs.Save.
        /// </summary>
        static void Set(string k, string v) { V[k] = v; Save(); }
        public static void SetInt(string k, int v) { Set(k, v.ToString()); }
        public static void SetString(string k, string v) { Set(k, v ?? ""); }
        /// <summary>
        /// A value stored with SetString that parses as a number is returned here, unlike Unity,
        /// where GetInt on a string key gives the default.
        /// </summary>
        public static int GetInt(string k, int d = 0) { return V.TryGetValue(k, out var s) && int.TryParse(s, out var i) ? i : d; }
        public static string GetString(string k, string d = "") { return V.TryGetValue(k, out var s) ? s : d; }
        public static bool HasKey(string k) { return V.ContainsKey(k); }
        public static void DeleteKey(string k) { if (V.Remove(k)) Save(); }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight, Landscape = LandscapeLeft }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public enum KeyCode { Tab = 9, Return = 13, Escape = 27, K = 107, M = 109 }
    public enum TouchPhase { Began }
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
    }

    /// <summary>Input the host feeds in: a key pressed for the next frame. There is no touch or pointer here.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static void PressKey(KeyCode k) { down.Add(k); }
        internal static void Reset() { down.Clear(); }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetMouseButtonDown(int b) { return false; }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int i) { throw new ArgumentException("Index out of bounds."); }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Clamp(float v, float a, float b) { return v < a ? a : v > b ? b : v; }
        public static int Clamp(int v, int a, int b) { return v < a ? a : v > b ? b : v; }
        public static float Clamp01(float v) { return Clamp(v, 0, 1); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float LerpAngle(float a, float b, float t)
        {
            float d = (b - a) % 360; if (d < 0) d += 360; if (d > 180) d -= 360;
            return a + d * Clamp01(t);
        }
    }

    // Assets: they only keep their values.
    public class Sprite : Object { public Texture2D texture; public Rect rect; }
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D() { }
        public Texture2D(int w, int h) { width = w; height = h; }
        /// <summary>
        /// An all-zero array sized width by height, since no pixel data is kept.
        /// </summary>
        public Color32[] GetPixels32() { return new Color32[width * height]; }
        /// <summary>
        /// The coordinates are ignored and white is always returned, unlike Unity, which samples
        /// the texture.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return Color.white; }
    }
    public class Material : Object { }
    public class Font : Object { }
    public class AudioClip : Object { public float length; }

    public static class Resources
    {
        /// <summary>No asset folder ships: a blank font, named by its path, stands in (the scripts load only fonts).</summary>
        public static Object Load(string path) { return new Font { name = path }; }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
    public static class Handheld
    {
        /// <summary>Nothing is shown: the path is logged and the call returns as the movie would at its end.</summary>
        public static bool PlayFullScreenMovie(string path, Color bg, FullScreenMovieControlMode c, FullScreenMovieScalingMode s) { Debug.Log("PlayFullScreenMovie " + path); return true; }
    }

    public static class JsonUtility
    {
        static readonly Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings { ContractResolver = new FieldsOnly() };
        class FieldsOnly : Newtonsoft.Json.Serialization.DefaultContractResolver
        {
            protected override IList<Newtonsoft.Json.Serialization.JsonProperty> CreateProperties(Type type, Newtonsoft.Json.MemberSerialization ms)
            {
                // A public field marked NonSerialized is still written and read, unlike Unity's
                // JsonUtility, which skips it.
                return type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                    .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    .Select(f => { var p = CreateProperty(f, ms); p.Readable = p.Writable = true; return p; }).ToList();
            }
        }
        public static string ToJson(object o) { return Newtonsoft.Json.JsonConvert.SerializeObject(o, settings); }
        public static T FromJson<T>(string json) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, settings); }
    }
}
