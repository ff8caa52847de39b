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
    }

    public static class SceneManager
    {
        /// <summary>The host's scene builder: it creates the named scene's objects.</summary>
        public static Action<string> sceneBuilder;
        static Scene active;
        static readonly List<KeyValuePair<string, AsyncOperation>> pending = new List<KeyValuePair<string, AsyncOperation>>();
        public static Scene GetActiveScene() { return active; }
        public static int sceneCount { get { return 1; } }
        public static Scene GetSceneAt(int i) { return active; }
        public static void MergeScenes(Scene a, Scene b) { }
        /// <summary>As in the engine, the load takes place at the end of the frame.</summary>
        public static void LoadScene(string name) { LoadSceneAsync(name); }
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
    }
    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    /// <summary>
    /// Requests go through the framework's HTTP client. The game names its servers by host; the setting
    /// GAME_SERVER_URL (for example http://127.0.0.1:5080) sends every request there, keeping the path.
    /// Without it there is no network here, and the request fails as an unreachable host does.
    /// </summary>
    public class UnityWebRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        public static string ServerUrl { get; set; } = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
        readonly byte[] body;
        public string url { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public string error { get; private set; }

        UnityWebRequest(string url, byte[] body) { this.url = url; this.body = body; }
        public static UnityWebRequest Put(string url, byte[] body) { return new UnityWebRequest(url, body); }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            if (string.IsNullOrEmpty(ServerUrl)) { error = "Cannot resolve destination host"; op.isDone = true; return op; }
            var target = new Uri(new Uri(ServerUrl), new Uri(url).PathAndQuery);
            client.PutAsync(target, new ByteArrayContent(body)).ContinueWith(t =>
            {
                try
                {
                    var resp = t.Result;
                    downloadHandler.bytes = resp.Content.ReadAsByteArrayAsync().Result;
                    if (!resp.IsSuccessStatusCode) error = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
                catch (Exception e) { error = (e.InnerException ?? e).Message; }
                op.isDone = true;
            });
            return op;
        }
    }
}

namespace UnityEngine
{
    /// <summary>Only the Android path uses it, to read the database packaged in the app: nothing is packaged here.</summary>
    public class WWW
    {
        public WWW(string url) { }
        public byte[] bytes { get { return new byte[0]; } }
        public bool isDone { get { return true; } }
    }

    public class WWWForm
    {
        public Dictionary<string, string> headers { get; } = new Dictionary<string, string>();
    }

    public class Camera : Behaviour
    {
        static Camera _main;
        /// <summary>The scene's main camera; a blank one stands in.</summary>
        public static Camera main { get { if (!_main) _main = new GameObject("Main Camera").AddComponent<Camera>(); return _main; } }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray { origin = transform.position, direction = Vector3.forward }; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }
    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    /// <summary>Nothing is simulated: a ray hits nothing.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float max) { return Raycast(ray, out hit); }
    }

    public class Collider : Component { }
    public class Renderer : Component
    {
        Material material = new Material();
        public Material[] materials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
    }
    public class TextMesh : Component { public string text = ""; }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    public class ParticleSystem : Component { }
}

namespace UnityEngine.AI
{
    /// <summary>Navigation is not simulated: the agent keeps its destination and the values it is given.</summary>
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
    }
}
