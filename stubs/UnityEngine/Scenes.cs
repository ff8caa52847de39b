// Stand-in for the Unity engine: scene loading, the network request, and the parts that are only
// kept (camera, physics, audio, navigation, rendering). A scene's content comes from the host program.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public bool isLoaded { get { return name != null; } }
        public int buildIndex { get; internal set; }
    }
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>The host's scene builder: it creates the named scene's objects.</summary>
        public static Action<string> sceneBuilder;
        static Scene active;
        static readonly List<KeyValuePair<string, AsyncOperation>> pending = new List<KeyValuePair<string, AsyncOperation>>();
        public static int sceneCount { get { return 1; } }
        public static Scene GetActiveScene() { return active; }
        public static Scene GetSceneAt(int i) { return active; }
        public static void MergeScenes(Scene a, Scene b) { }
        /// <summary>As in the engine, the load takes place at the end of the frame.</summary>
        public static void LoadScene(string name) { LoadSceneAsync(name); }
        public static void LoadScene(string name, LoadSceneMode m) { LoadSceneAsync(name); }
        public static void LoadScene(int index) { }
        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation();
            pending.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }
        /// <summary>Loads a scene at once: the objects not kept are destroyed and the builder makes the new ones.</summary>
        public static void Load(string name)
        {
            Engine.ClearScene();
            active = new Scene { name = name };
            Engine.BeginBuild();
            try { sceneBuilder?.Invoke(name); }
            finally { Engine.EndBuild(); }
        }
        internal static void RunPending()
        {
            while (pending.Count > 0)
            {
                var p = pending[0]; pending.RemoveAt(0);
                Load(p.Key);
                p.Value.isDone = true;
            }
        }
        internal static void Reset() { active = new Scene(); pending.Clear(); }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes = new byte[0];
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public byte[] data { get { return bytes; } }
    }
    public class UploadHandler { public byte[] data { get; internal set; } public string contentType; }
    public class UnityWebRequestAsyncOperation : AsyncOperation { public UnityWebRequest webRequest { get; internal set; } }

    /// <summary>
    /// Requests go through the framework's HTTP client. The game names its servers by host; the setting
    /// GAME_SERVER_URL (for example http://127.0.0.1:5080) sends every request there, keeping the path.
    /// Without it there is no network here, and the request fails as an unreachable host does.
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        public static string ServerUrl { get; set; } = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public UploadHandler uploadHandler { get; set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }
        public bool isNetworkError { get { return error != null && responseCode == 0; } }
        public bool isHttpError { get { return responseCode >= 400; } }
        public int timeout { get; set; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public static UnityWebRequest Put(string url, byte[] body) { return new UnityWebRequest(url, "PUT") { uploadHandler = new UploadHandler { data = body } }; }
        public static UnityWebRequest Put(string url, string body) { return Put(url, System.Text.Encoding.UTF8.GetBytes(body)); }
        public static UnityWebRequest Get(string url) { return new UnityWebRequest(url, "GET"); }
        public void SetRequestHeader(string k, string v) { headers[k] = v; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            if (string.IsNullOrEmpty(ServerUrl)) { error = "Cannot resolve destination host"; isDone = op.isDone = true; return op; }
            var target = new Uri(new Uri(ServerUrl), new Uri(url).PathAndQuery);
            var msg = new HttpRequestMessage(new HttpMethod(method), target);
            if (uploadHandler != null) msg.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
            foreach (var h in headers) msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
            client.SendAsync(msg).ContinueWith(t =>
            {
                try
                {
                    var resp = t.Result;
                    responseCode = (long)resp.StatusCode;
                    downloadHandler.bytes = resp.Content.ReadAsByteArrayAsync().Result;
                    if (!resp.IsSuccessStatusCode) error = "HTTP/1.1 " + responseCode + " " + resp.ReasonPhrase;
                }
                catch (Exception e) { error = (e.InnerException ?? e).Message; }
                isDone = true; op.isDone = true;
            });
            return op;
        }
        public void Abort() { }
        public void Dispose() { }
    }
}

namespace UnityEngine
{
    /// <summary>Only the Android path uses it, to read the packaged database; reading a file: URL is real.</summary>
    public class WWW : IDisposable
    {
        public WWW(string url)
        {
            this.url = url;
            try { bytes = url.StartsWith("file://") ? System.IO.File.ReadAllBytes(url.Substring(7)) : new byte[0]; if (!url.StartsWith("file://")) error = "unsupported url"; }
            catch (Exception e) { error = e.Message; bytes = new byte[0]; }
        }
        public string url { get; }
        public byte[] bytes { get; }
        public string error { get; }
        public bool isDone { get { return true; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public void Dispose() { }
    }

    public class WWWForm
    {
        public Dictionary<string, string> headers { get; } = new Dictionary<string, string>();
        public void AddField(string k, string v) { }
        public byte[] data { get { return new byte[0]; } }
    }

    public class Camera : Behaviour
    {
        static Camera _main;
        /// <summary>The scene's main camera; a blank one stands in.</summary>
        public static Camera main { get { if (!_main) _main = new GameObject("Main Camera").AddComponent<Camera>(); return _main; } }
        public float fieldOfView = 60, orthographicSize = 5;
        public bool orthographic;
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, Vector3.forward); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 o, Vector3 d) { origin = o; direction = d; }
    }
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    /// <summary>Nothing is simulated: a ray hits the collider the host has put under the pointer, if any.</summary>
    public static class Physics
    {
        public static Collider pointed;
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float max)
        {
            hit = new RaycastHit();
            if (!pointed || !pointed.gameObject.activeInHierarchy) return false;
            hit.collider = pointed; hit.point = pointed.transform.position; return true;
        }
    }

    public class Collider : Component { public bool enabled = true, isTrigger; }
    public class BoxCollider : Collider { }
    public class Rigidbody : Component { public bool isKinematic, useGravity = true; public Vector3 velocity; }
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
    public class LineRenderer : Renderer { }
    public class TextMesh : Component { public string text = ""; public Color color = Color.white; public Font font; public int fontSize; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop, mute, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = true; }
    }
    public class AudioListener : Behaviour { public static float volume = 1; public static bool pause; }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void Clear() { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> p = new Dictionary<string, object>();
        public float speed = 1;
        public void SetBool(string n, bool v) { p[n] = v; }
        public bool GetBool(string n) { return p.TryGetValue(n, out var v) && (bool)v; }
        public void SetTrigger(string n) { p[n] = true; }
        public void ResetTrigger(string n) { p.Remove(n); }
        public void SetFloat(string n, float v) { p[n] = v; }
        public void SetInteger(string n, int v) { p[n] = v; }
        public void Play(string s) { }
    }
    public class Animation : Behaviour { public bool Play() { return true; } public bool Play(string n) { return true; } public bool isPlaying; }
}

namespace UnityEngine.AI
{
    /// <summary>Navigation is not simulated: the agent keeps its destination and the values it is given.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 _destination;
        public float speed = 3.5f, stoppingDistance, remainingDistance, angularSpeed = 120, acceleration = 8;
        public bool isStopped, updateRotation = true, autoBraking = true;
        public bool hasPath { get; private set; }
        public bool pathPending { get { return false; } }
        public Vector3 velocity;
        public Vector3 destination { get { return _destination; } set { SetDestination(value); } }
        public bool SetDestination(Vector3 d) { _destination = d; hasPath = true; remainingDistance = Vector3.Distance(transform.position, d); return true; }
        public void ResetPath() { hasPath = false; }
        public bool Warp(Vector3 p) { transform.position = p; return true; }
    }
}
