// Stand-in for the Unity engine: the host side a player would run — object registry, serialized-field
// supply, the frame loop with its simulated clock, coroutines and Invoke. Scenes come from the host
// program through SceneManager.sceneBuilder; nothing here holds game content.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public string method; public float at; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static int building;

        /// <summary>Every live object, parents before children, in creation order.</summary>
        public static IEnumerable<GameObject> Objects() { return roots.Where(g => !g.destroyed).ToList(); }

        internal static IEnumerable<GameObject> Walk(GameObject g)
        {
            yield return g;
            foreach (var c in g.transform.children.ToList()) foreach (var d in Walk(c.gameObject)) yield return d;
        }

        internal static Transform TransformOf(Object o) { return o is GameObject g ? g.transform : (o as Component)?.transform; }

        /// <summary>While a scene is built, components are created and wired first; Awake and the rest run at EndBuild.</summary>
        public static void BeginBuild() { building++; }
        public static void EndBuild()
        {
            if (--building > 0) return;
            var list = pendingAwake.ToList(); pendingAwake.Clear();
            foreach (var mb in list) FillFields(mb);
            foreach (var mb in list) if (!mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        internal static Component Add(GameObject g, Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.gameObjectField = g;
            g.components.Add(c);
            if (c is MonoBehaviour mb)
            {
                if (building > 0) pendingAwake.Add(mb);
                else { FillFields(mb); if (g.activeInHierarchy) Wake(mb); }
            }
            return c;
        }

        /// <summary>A component the scene would have put on the object: a blank one, given the first time it is asked for.</summary>
        internal static Component Supply(GameObject g, Type t)
        {
            if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface) return null;
            return Add(g, t);
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized) return false;
            return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
        }

        /// <summary>Serialized fields that a scene would wire get blank objects, as the scene's own would be.</summary>
        internal static void FillFields(MonoBehaviour mb)
        {
            for (var type = mb.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f) || f.GetValue(mb) != null) continue;
                    var v = Blank(f.FieldType, f.Name, mb.transform);
                    if (v != null) f.SetValue(mb, v);
                }
        }

        static object Blank(Type ft, string name, Transform parent)
        {
            if (ft == typeof(string)) return "";
            if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
            // A GameObject or Component field that no one wired gets a new child object named
            // after the field, unlike Unity, where such a reference stays null.
            if (ft == typeof(GameObject)) { var g = new GameObject(name); g.transform.SetParent(parent, false); return g; }
            // A field typed as a game script takes the first matching component on any live
            // object, or null if there is none, where Unity would leave the field unset.
            if (typeof(MonoBehaviour).IsAssignableFrom(ft) && ft.Assembly != typeof(Engine).Assembly)
                return Objects().SelectMany(o => o.components).FirstOrDefault(c => ft.IsInstanceOfType(c));
            if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)
            {
                var g = new GameObject(name); g.transform.SetParent(parent, false);
                return typeof(Transform).IsAssignableFrom(ft) ? g.transform : Add(g, ft);
            }
            if (typeof(Object).IsAssignableFrom(ft) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null) { var o = (Object)Activator.CreateInstance(ft); o.name = name; return o; }
            if (ft.IsClass && ft.IsSerializable && ft.Assembly != typeof(object).Assembly && ft.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(ft);
            return null;
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            CallMethod(mb, "Awake", null);
            if (mb.enabled && mb.gameObject.activeInHierarchy) CallMethod(mb, "OnEnable", null);
        }

        internal static void ActiveChanged(GameObject g, bool active)
        {
            foreach (var o in Walk(g).ToList())
            {
                if (o != g && !o.activeSelfField) continue;
                foreach (var mb in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (active) { if (!mb.awoken) { if (!pendingAwake.Contains(mb)) Wake(mb); } else if (mb.enabled) CallMethod(mb, "OnEnable", null); }
                    else if (mb.awoken && mb.enabled) CallMethod(mb, "OnDisable", null);
                }
            }
        }

        static readonly Dictionary<Tuple<Type, string, bool>, MethodInfo> methods = new Dictionary<Tuple<Type, string, bool>, MethodInfo>();

        /// <summary>Calls a message method if the script has one; like the engine, an exception is logged and play goes on.</summary>

        public static object CallMethod(MonoBehaviour mb, string method, object arg)
        {
            var key = Tuple.Create(mb.GetType(), method, arg == null);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = mb.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == method && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length == (arg == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
                methods[key] = m;
            }
            if (m == null) return null;
            try
            {
                var ps = m.GetParameters();
                object r = m.Invoke(mb, ps.Length == 0 ? null : new[] { arg });
                // Awake and OnEnable results are also run as coroutines here, unlike Unity, where
                // only Start may act as a coroutine.
                if (r is IEnumerator e && (method == "Start" || method == "Awake" || method == "OnEnable")) StartCoroutine(mb, e);
                return r;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
        }

        internal static Object Clone(Object original, Transform parent)
        {
            if (original is GameObject go) return CloneTree(go, parent);
            if (original is Component c) { var g = CloneTree(c.gameObject, parent); return g.components[c.gameObject.components.IndexOf(c)]; }
            // Any other object comes back as a new instance with only its name set, unlike Unity's
            // Instantiate, which copies the object's data.
            var o = (Object)Activator.CreateInstance(original.GetType(), true); o.name = original.name + "(Clone)"; return o;
        }

        static GameObject CloneTree(GameObject src, Transform parent)
        {
            var map = new Dictionary<object, object>();
            BeginBuild();
            var copy = Copy(src, parent, map, true);
            // Every instance field is copied, private non-serialized ones included, and references
            // into the copied tree are remapped, while Unity's Instantiate copies only serialized
            // fields.
            foreach (var pair in map.ToList())
                if (pair.Key is Component sc && !(sc is Transform))
                    foreach (var f in sc.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy))
                    {
                        if (f.DeclaringType.Assembly == typeof(Engine).Assembly && f.DeclaringType.IsAssignableFrom(typeof(MonoBehaviour))) continue;
                        if (f.Name == "gameObjectField" || f.IsInitOnly) continue;
                        var v = f.GetValue(sc);
                        if (v != null && map.TryGetValue(v, out var mapped)) v = mapped;
                        f.SetValue(pair.Value, v);
                    }
            EndBuild();
            return copy;
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<object, object> map, bool top)
        {
            var g = new GameObject(top ? src.name + "(Clone)" : src.name) { tag = src.tag };
            g.activeSelfField = src.activeSelfField;
            map[src] = g; map[src.transform] = g.transform;
            g.transform.CopyFrom(src.transform);
            if (parent != null) g.transform.SetParent(parent, false);
            foreach (var c in src.components.Skip(1).ToList())
                map[c] = Add(g, c.GetType());
            foreach (var ch in src.transform.children.ToList()) Copy(ch.gameObject, g.transform, map, false);
            return g;
        }

        /// <summary>
        /// A Transform passed here falls to the last branch and is only flagged as destroyed,
        /// unlike Unity, which refuses to destroy a Transform and logs an error.
        /// </summary>
        internal static void Destroy(Object o)
        {
            if (o == null) return;
            if (o is GameObject g)
            {
                foreach (var d in Walk(g).Reverse().ToList())
                {
                    foreach (var mb in d.components.OfType<MonoBehaviour>().ToList())
                    {
                        if (mb.awoken && mb.enabled && d.activeInHierarchy) CallMethod(mb, "OnDisable", null);
                        if (mb.awoken) CallMethod(mb, "OnDestroy", null);
                        mb.destroyed = true;
                    }
                    d.destroyed = true;
                }
                g.transform.SetParent(null, false);
                roots.RemoveAll(x => x.destroyed);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb && mb.awoken) { if (mb.enabled && mb.gameObject.activeInHierarchy) CallMethod(mb, "OnDisable", null); CallMethod(mb, "OnDestroy", null); }
                c.destroyed = true; c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        /// <summary>Object.Destroy: as in Unity, the object goes at the end of the frame.</summary>
        internal static void DestroyLater(Object o) { if (o != null) pendingDestroy.Add(o); }

        /// <summary>Destroys every object not kept with DontDestroyOnLoad, as loading a scene does.</summary>
        public static void ClearScene()
        {
            foreach (var g in roots.Where(x => x.transform.parent == null && !x.keep && !x.destroyed).ToList()) Destroy(g);
        }

        /// <summary>Destroys everything: a fresh engine, as a new run of the player.</summary>
        public static void Reset()
        {
            foreach (var g in roots.Where(x => x.transform.parent == null && !x.destroyed).ToList()) Destroy(g);
            roots.Clear(); pendingAwake.Clear(); pendingDestroy.Clear(); building = 0;
            Time.Reset(); SceneManagement.SceneManager.Reset(); Input.Reset(); Debug.logs.Clear();
            Application.quitRequested = false;
        }

        // ---------- the frame loop ----------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine();
            if (routine == null) return co;
            co.stack.Push(routine);
            owner.coroutines.Add(co);
            Advance(co);
            return co;
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waiting)
            {
                case null: return true;
                case WaitForSeconds w: return Time.time >= co.waitUntilTime;
                case AsyncOperation a: return a.isDone;
                default: return true;
            }
        }

        static void Advance(Coroutine co)
        {
            while (!co.done && co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); co.done = true; break; }
                if (!more) { co.stack.Pop(); continue; }
                var y = top.Current;
                co.waiting = y;
                if (y is WaitForSeconds w) co.waitUntilTime = Time.time + w.seconds;
                else if (y is IEnumerator nested) { co.stack.Push(nested); co.waiting = null; continue; }
                return;
            }
            co.done = true;
        }

        static bool requestOut;

        /// <summary>One frame: Start for new scripts, Update, due Invokes and coroutines, LateUpdate.</summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            requestOut = false;
            var scripts = Objects().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var mb in scripts)
                if (!mb.started && mb.awoken && mb.isActiveAndEnabled && !mb.destroyed) { mb.started = true; CallMethod(mb, "Start", null); }
            // Scripts from the engine's own assembly get Start here but never FixedUpdate, Update
            // or LateUpdate, unlike Unity, which sends these to every enabled script.
            var game = scripts.Where(mb => mb.GetType().Assembly != typeof(Engine).Assembly).ToList();
            // FixedUpdate runs once per frame whatever the delta, not on Unity's fixed timestep;
            // only the 0.02 s frames of Run match Unity's default step.
            foreach (var mb in game) if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) CallMethod(mb, "FixedUpdate", null);
            foreach (var mb in game) if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) CallMethod(mb, "Update", null);
            foreach (var mb in scripts)
            {
                if (mb.destroyed) continue;
                foreach (var inv in mb.invokes.ToList())
                {
                    if (Time.time < inv.at) continue;
                    mb.invokes.Remove(inv);
                    CallMethod(mb, inv.method, null);
                }
                foreach (var co in mb.coroutines.ToList())
                {
                    if (co.done || !mb.gameObject.activeInHierarchy) { mb.coroutines.Remove(co); continue; }
                    if (Ready(co)) { co.waiting = null; Advance(co); }
                    if (co.done) mb.coroutines.Remove(co);
                    else if (co.waiting is Networking.UnityWebRequestAsyncOperation op && !op.isDone) requestOut = true;
                }
            }
            foreach (var mb in game) if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) CallMethod(mb, "LateUpdate", null);
            var gone = pendingDestroy.ToList(); pendingDestroy.Clear();
            foreach (var o in gone) Destroy(o);
            Input.Reset();
            SceneManagement.SceneManager.RunPending();
        }

        /// <summary>Runs frames of 1/50 s until the given game seconds have passed; while a request is out, each frame also takes 1/50 s of real time.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / 0.02f));
            for (int i = 0; i < frames && !Application.quitRequested; i++)
            {
                Frame(0.02f);
                if (requestOut) System.Threading.Thread.Sleep(20);
            }
        }
    }
}
