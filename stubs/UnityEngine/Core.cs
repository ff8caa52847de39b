// Stand-in for the Unity engine: a plain scene-less engine written from the game's calls.
// Real: the GameObject/Component/Transform model, the MonoBehaviour life cycle, coroutines on a
// simulated clock, Invoke. Where a script reads what a scene would hold (a serialized field, a child,
// a component), a blank object is supplied the first time it is needed. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;
        public virtual string name { get { return _name ?? ""; } set { _name = value; } }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && !this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var c = (T)Engine.Clone(original, null);
            Engine.TransformOf(c).position = position; Engine.TransformOf(c).rotation = rotation; return c;
        }
        public static void Destroy(Object o) { Engine.DestroyLater(o); }
        /// <summary>
        /// The delay t is ignored, so the object is queued for destruction just as Destroy(o)
        /// queues it. Unity instead destroys it after t seconds.
        /// </summary>
        public static void Destroy(Object o, float t) { Engine.DestroyLater(o); }
        public static void DestroyImmediate(Object o) { Engine.Destroy(o); }
        public static void DontDestroyOnLoad(Object o) { var t = Engine.TransformOf(o); if (t != null) t.root.gameObject.keep = true; }
        public static T FindObjectOfType<T>() where T : Object { return Engine.Objects().SelectMany(g => g.components).OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool keep;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            // Every GameObject gets a RectTransform as its first component. A new Unity GameObject
            // gets a plain Transform.
            var t = new RectTransform();
            t.gameObjectField = this;
            components.Add(t);
            Engine.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy { get { return !destroyed && activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            bool before = activeInHierarchy;
            activeSelfField = value;
            bool after = activeInHierarchy;
            if (before != after) Engine.ActiveChanged(this, after);
        }

        public Component AddComponent(Type t) { return Engine.Add(this, t); }
        public T AddComponent<T>() where T : Component { return (T)Engine.Add(this, typeof(T)); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        /// <summary>
        /// If the component is missing, this falls back to Engine.Supply instead of returning null
        /// straight away as Unity does.
        /// </summary>
        public Component GetComponent(Type t) { return Find(t) ?? Engine.Supply(this, t); }
        internal Component Find(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>()
        {
            foreach (var g in Engine.Walk(this)) { var c = g.Find(typeof(T)); if (c != null) return (T)(object)c; }
            return (T)(object)Engine.Supply(this, typeof(T));
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Engine.Walk(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent) { var c = t.gameObject.Find(typeof(T)); if (c != null) return (T)(object)c; }
            return default(T);
        }
        /// <summary>
        /// This compares the whole name only, so a path such as "Parent/Child", which Unity would
        /// resolve through the hierarchy, matches only an object whose name is that exact text.
        /// </summary>
        public static GameObject Find(string name) { return Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Objects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;
        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField.transform; } }
        public override string name { get { return gameObjectField != null ? gameObjectField.name : base.name; } set { if (gameObjectField != null) gameObjectField.name = value; else base.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type t) { for (var p = transform; p != null; p = p.parent) { var c = p.gameObject.Find(t); if (c != null) return c; } return null; }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy && this is MonoBehaviour mb && mb.awoken)
                    Engine.CallMethod(mb, value ? "OnEnable" : "OnDisable", null);
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal bool done;
        internal float waitUntilTime;
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float s) { seconds = s; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation>();

        public static void print(object message) { Debug.Log(message); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void Invoke(string method, float time) { invokes.Add(new Engine.Invocation { method = method, at = Time.time + time }); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
}
