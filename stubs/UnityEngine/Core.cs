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
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldStays) where T : Object { return (T)Engine.Clone(original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var c = (T)Engine.Clone(original, null);
            Engine.TransformOf(c).position = position; Engine.TransformOf(c).rotation = rotation; return c;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var c = (T)Engine.Clone(original, parent);
            Engine.TransformOf(c).position = position; Engine.TransformOf(c).rotation = rotation; return c;
        }
        public static Object Instantiate(Object original) { return Engine.Clone(original, null); }
        public static void Destroy(Object o) { Engine.DestroyLater(o); }
        public static void Destroy(Object o, float t) { Engine.DestroyLater(o); }
        public static void DestroyImmediate(Object o) { Engine.Destroy(o); }
        public static void DontDestroyOnLoad(Object o) { var t = Engine.TransformOf(o); if (t != null) t.root.gameObject.keep = true; }
        public static T FindObjectOfType<T>() where T : Object { return Engine.Objects().SelectMany(g => g.components).OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Engine.Objects().SelectMany(g => g.components).OfType<T>().Where(c => (c as Component).gameObject.activeInHierarchy).ToArray(); }
    }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool keep;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            var t = new RectTransform();
            t.gameObjectField = this;
            components.Add(t);
            if (register) Engine.roots.Add(this);
        }
        public GameObject(string name, params Type[] types) : this(name) { foreach (var ty in types) AddComponent(ty); }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy { get { return !destroyed && activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool isStatic { get; set; }
        public SceneManagement.Scene scene { get { return SceneManagement.SceneManager.GetActiveScene(); } }

        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            bool before = activeInHierarchy;
            activeSelfField = value;
            bool after = activeInHierarchy;
            if (before != after) Engine.ActiveChanged(this, after);
        }

        public bool CompareTag(string t) { return tag == t; }

        public Component AddComponent(Type t) { return Engine.Add(this, t); }
        public T AddComponent<T>() where T : Component { return (T)Engine.Add(this, typeof(T)); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type t) { return Find(t) ?? Engine.Supply(this, t); }
        public Component GetComponent(string t) { return components.FirstOrDefault(c => c.GetType().Name == t); }
        internal Component Find(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
        public bool TryGetComponent<T>(out T c) { c = (T)(object)Find(typeof(T)); return c != null; }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(true); }
        public T GetComponentInChildren<T>(bool includeInactive)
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
        public void SendMessage(string method, object value = null, SendMessageOptions o = SendMessageOptions.RequireReceiver)
        {
            foreach (var c in components.OfType<MonoBehaviour>().ToList()) Engine.CallMethod(c, method, value);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.Trim('/').Split('/');
                var r = Engine.Objects().FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
                for (int i = 1; r != null && i < parts.Length; i++) { var ch = r.transform.Find(parts[i]); r = ch != null ? ch.gameObject : null; }
                return r;
            }
            return Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Objects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Objects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
        public static GameObject CreatePrimitive(PrimitiveType t) { return new GameObject(t.ToString()); }
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;
        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField.transform; } }
        public override string name { get { return gameObjectField != null ? gameObjectField.name : base.name; } set { if (gameObjectField != null) gameObjectField.name = value; else base.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
        public bool TryGetComponent<T>(out T c) { return gameObject.TryGetComponent(out c); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type t) { for (var p = transform; p != null; p = p.parent) { var c = p.gameObject.Find(t); if (c != null) return c; } return null; }
        public void SendMessage(string method, object value = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(method, value, o); }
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
        internal MonoBehaviour owner;
        internal object waiting;
        internal bool done;
        internal float waitUntilTime;
    }

    public class YieldInstruction { }
    public class CustomYieldInstruction : YieldInstruction, IEnumerator
    {
        public virtual bool keepWaiting { get { return false; } }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float s) { seconds = s; } }
    public sealed class WaitForSecondsRealtime : YieldInstruction { internal readonly float seconds; public WaitForSecondsRealtime(float s) { seconds = s; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitUntil : YieldInstruction { internal readonly Func<bool> pred; public WaitUntil(Func<bool> p) { pred = p; } }
    public sealed class WaitWhile : YieldInstruction { internal readonly Func<bool> pred; public WaitWhile(Func<bool> p) { pred = p; } }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1f : 0f; } }
        public bool allowSceneActivation { get; set; } = true;
        internal Action then;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation>();
        public bool useGUILayout = true;

        public static void print(object message) { Debug.Log(message); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string method) { return Engine.StartCoroutine(this, (IEnumerator)Engine.CallMethod(this, method, null)); }
        public void StopCoroutine(Coroutine c) { if (c != null) c.done = true; }
        public void StopCoroutine(IEnumerator r) { foreach (var c in coroutines) if (c.stack.Contains(r)) c.done = true; }
        public void StopCoroutine(string method) { }
        public void StopAllCoroutines() { foreach (var c in coroutines) c.done = true; }
        public void Invoke(string method, float time) { invokes.Add(new Engine.Invocation { method = method, at = Time.time + time, repeat = -1 }); }
        public void InvokeRepeating(string method, float time, float rate) { invokes.Add(new Engine.Invocation { method = method, at = Time.time + time, repeat = rate }); }
        public void CancelInvoke() { invokes.Clear(); }
        public void CancelInvoke(string method) { invokes.RemoveAll(i => i.method == method); }
        public bool IsInvoking(string method) { return invokes.Any(i => i.method == method); }
        public bool IsInvoking() { return invokes.Count > 0; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
}
