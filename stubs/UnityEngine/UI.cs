// Stand-in for the Unity engine's UI: the state of each control (texts, options, values, toggles,
// clicks) is real; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
    }

    public class Text : Graphic
    {
        string _text = "";
        public string text { get { return _text; } set { _text = value ?? ""; } }
        public Font font;
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        /// <summary>Missing art: a blank sprite on a blank texture.</summary>
        public Sprite sprite = new Sprite { texture = new Texture2D(1, 1) };
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public void Select() { EventSystem.current.SetSelectedGameObject(gameObject); }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : Selectable
    {
        string _text = "";
        Graphic _placeholder;
        /// <summary>The prompt text the scene would wire; a blank one is given the first time it is asked for.</summary>
        public Graphic placeholder { get { if (_placeholder == null) { var g = new GameObject("Placeholder"); g.transform.SetParent(transform, false); _placeholder = g.AddComponent<Text>(); } return _placeholder; } }
        public bool readOnly;
        public bool isFocused { get { return EventSystem.current.currentSelectedGameObject == gameObject; } }
        public string text { get { return _text; } set { _text = value ?? ""; } }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData(string t) { text = t; }
        }
        int _value;
        public List<OptionData> options = new List<OptionData>();
        public Text captionText, itemText;
        /// <summary>
        /// Unity leaves an unset caption or item text as null. This stub makes blank child Text
        /// objects for them, both here and through RefreshShownValue.
        /// </summary>
        protected override void Awake() { if (captionText == null) captionText = Blank("Label"); if (itemText == null) itemText = Blank("Item Label"); }
        Text Blank(string n) { var g = new GameObject(n); g.transform.SetParent(transform, false); return g.AddComponent<Text>(); }
        public int value
        {
            get { return _value; }
            set { _value = options.Count == 0 ? 0 : Math.Max(0, Math.Min(value, options.Count - 1)); RefreshShownValue(); }
        }
        void RefreshShownValue() { if (captionText == null) Awake(); captionText.text = _value < options.Count ? options[_value].text : ""; }
        public void AddOptions(List<string> o) { options.AddRange(o.Select(s => new OptionData(s))); RefreshShownValue(); }
        public void ClearOptions() { options.Clear(); _value = 0; RefreshShownValue(); }
    }

    /// <summary>In a group, turning one toggle on turns the others off, and the last one on cannot be turned off.</summary>
    public class Toggle : Selectable
    {
        bool _isOn;
        ToggleGroup _group;
        public ToggleGroup group { get { return _group; } set { _group = value; if (_isOn && value != null) value.NotifyOn(this); } }
        /// <summary>
        /// Unity raises onValueChanged when isOn changes. This stub has no such event.
        /// </summary>
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value) return;
                if (!value && _group != null && _group.ActiveToggles().All(t => t == this) && isActiveAndEnabled) return;
                _isOn = value;
                if (value && _group != null) _group.NotifyOn(this);
            }
        }
        internal void SetIsOnWithoutNotify(bool v) { _isOn = v; }
    }

    public class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> toggles = new List<Toggle>();
        internal void NotifyOn(Toggle t)
        {
            if (!toggles.Contains(t)) toggles.Add(t);
            foreach (var o in toggles) if (o != t) o.SetIsOnWithoutNotify(false);
        }
        public IEnumerable<Toggle> ActiveToggles() { return toggles.Where(t => t && t.isOn && t.group == this); }
    }

    public class ScrollRect : UIBehaviour
    {
        public float verticalNormalizedPosition = 1, horizontalNormalizedPosition;
    }
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }
}

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>
        /// Unity turns the screen point into the rectangle's local space and can give false. This
        /// stub hands back the screen point unchanged and always gives true.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform r, Vector2 p, Camera c, out Vector2 local) { local = p; return true; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction a) { calls.Add(a); }
        /// <summary>Like the engine, a handler's exception is logged and the other handlers still run.</summary>
        public void Invoke()
        {
            foreach (var c in calls.ToList())
                try { c(); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem _current;
        /// <summary>The scene's event system; one is made when the first is asked for.</summary>
        public static EventSystem current
        {
            get { if (!_current) _current = new GameObject("EventSystem").AddComponent<EventSystem>(); return _current; }
        }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject g) { currentSelectedGameObject = g; }
        /// <summary>No pointer here is over a UI element.</summary>
        public bool IsPointerOverGameObject() { return false; }
        public bool IsPointerOverGameObject(int id) { return false; }
    }
}
