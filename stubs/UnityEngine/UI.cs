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
        public Material material;
        public bool raycastTarget = true;
        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
        public virtual void SetAllDirty() { }
        public void CrossFadeAlpha(float a, float d, bool i) { color.a = a; }
    }
    public abstract class MaskableGraphic : Graphic { public bool maskable = true; }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public class Text : MaskableGraphic
    {
        string _text = "";
        public virtual string text { get { return _text; } set { _text = value ?? ""; } }
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;
        public bool resizeTextForBestFit;
        public TextAnchor alignment;
        public float preferredWidth { get { return _text.Length * fontSize * 0.5f; } }
        public float preferredHeight { get { return fontSize; } }
    }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class Image : MaskableGraphic
    {
        /// <summary>Missing art: a blank sprite on a blank texture.</summary>
        public Sprite sprite = new Sprite { texture = new Texture2D(1, 1) }, overrideSprite;
        public float fillAmount = 1;
        public bool preserveAspect;
        public float alphaHitTestMinimumThreshold;
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Type type;
        public void SetNativeSize() { }
    }
    public class RawImage : MaskableGraphic { public Texture texture; }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
        public virtual void Select() { if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject); }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>What a touch on the button does.</summary>
        public void Press() { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        string _text = "";
        public Text textComponent;
        Graphic _placeholder;
        /// <summary>The prompt text the scene would wire; a blank one is given the first time it is asked for.</summary>
        public Graphic placeholder { get { if (_placeholder == null) { var g = new GameObject("Placeholder"); g.transform.SetParent(transform, false); _placeholder = g.AddComponent<Text>(); } return _placeholder; } set { _placeholder = value; } }
        public int characterLimit;
        public bool readOnly;
        public ContentType contentType;
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public bool isFocused { get { return EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject; } }
        public string text
        {
            get { return _text; }
            set
            {
                var v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == _text) return;
                _text = v; onValueChanged.Invoke(v);
            }
        }
        public void ActivateInputField() { Select(); }
        public void DeactivateInputField() { }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text; public Sprite image;
            public OptionData() { }
            public OptionData(string t) { text = t; }
            public OptionData(Sprite s) { image = s; }
            public OptionData(string t, Sprite s) { text = t; image = s; }
        }
        public class DropdownEvent : UnityEvent<int> { }
        public class OptionDataList { public List<OptionData> options = new List<OptionData>(); }
        int _value;
        public List<OptionData> options = new List<OptionData>();
        public Text captionText, itemText;
        public Image captionImage;
        public DropdownEvent onValueChanged = new DropdownEvent();
        protected override void Awake() { if (captionText == null) captionText = Blank("Label"); if (itemText == null) itemText = Blank("Item Label"); }
        Text Blank(string n) { var g = new GameObject(n); g.transform.SetParent(transform, false); return g.AddComponent<Text>(); }
        public int value
        {
            get { return _value; }
            set
            {
                int v = options.Count == 0 ? 0 : Math.Max(0, Math.Min(value, options.Count - 1));
                bool changed = v != _value; _value = v; RefreshShownValue();
                if (changed) onValueChanged.Invoke(v);
            }
        }
        public void SetValueWithoutNotify(int v) { _value = v; RefreshShownValue(); }
        public void RefreshShownValue() { if (captionText == null) Awake(); captionText.text = _value < options.Count ? options[_value].text : ""; }
        public void AddOptions(List<string> o) { options.AddRange(o.Select(s => new OptionData(s))); RefreshShownValue(); }
        public void AddOptions(List<OptionData> o) { options.AddRange(o); RefreshShownValue(); }
        public void AddOptions(List<Sprite> o) { options.AddRange(o.Select(s => new OptionData(s))); RefreshShownValue(); }
        public void ClearOptions() { options.Clear(); _value = 0; RefreshShownValue(); }
        public void Show() { }
        public void Hide() { }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool _isOn;
        ToggleGroup _group;
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group { get { return _group; } set { _group = value; if (_isOn && value != null) value.NotifyOn(this); } }
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value) return;
                if (!value && _group != null && !_group.allowSwitchOff && _group.ActiveToggles().All(t => t == this) && isActiveAndEnabled) return;
                _isOn = value;
                if (value && _group != null) _group.NotifyOn(this);
                onValueChanged.Invoke(value);
            }
        }
        public void SetIsOnWithoutNotify(bool v) { _isOn = v; }
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;
        internal readonly List<Toggle> toggles = new List<Toggle>();
        internal void NotifyOn(Toggle t)
        {
            if (!toggles.Contains(t)) toggles.Add(t);
            foreach (var o in toggles.ToList()) if (o != t && o.isOn) { o.SetIsOnWithoutNotify(false); o.onValueChanged.Invoke(false); }
        }
        public void RegisterToggle(Toggle t) { if (!toggles.Contains(t)) toggles.Add(t); }
        public void UnregisterToggle(Toggle t) { toggles.Remove(t); }
        public IEnumerable<Toggle> ActiveToggles() { return toggles.Where(t => t && t.isOn && t.group == this); }
        public bool AnyTogglesOn() { return ActiveToggles().Any(); }
        public void SetAllTogglesOff() { foreach (var t in toggles.ToList()) t.SetIsOnWithoutNotify(false); }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content, viewport;
        public float verticalNormalizedPosition = 1, horizontalNormalizedPosition;
        public Vector2 normalizedPosition;
        public bool horizontal = true, vertical = true;
    }
    public class Slider : Selectable { public float value, minValue, maxValue = 1; public UnityEvent<float> onValueChanged = new UnityEvent<float>(); }
    public class Scrollbar : Selectable { public float value, size; }
    public class LayoutElement : UIBehaviour { public float preferredHeight, preferredWidth, minHeight, minWidth; }
    public class ContentSizeFitter : UIBehaviour { }
    public class HorizontalLayoutGroup : UIBehaviour { }
    public class VerticalLayoutGroup : UIBehaviour { }
    public class GridLayoutGroup : UIBehaviour { }
    public class Mask : UIBehaviour { }
    public class Outline : UIBehaviour { public Color effectColor; }
    public class Shadow : UIBehaviour { public Color effectColor; }
    public class CanvasScaler : UIBehaviour { }
    public class GraphicRaycaster : UIBehaviour { }
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }
    public static class LayoutRebuilder { public static void ForceRebuildLayoutImmediate(RectTransform r) { } }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { public int sortingOrder; public RenderMode renderMode; public static void ForceUpdateCanvases() { } }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class CanvasGroup : Behaviour { public float alpha = 1; public bool interactable = true, blocksRaycasts = true; }
    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform r, Vector2 p) { return false; }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform r, Vector2 p, Camera c, out Vector2 local) { local = p; return true; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 a);
    public delegate void UnityAction<T0, T1>(T0 a, T1 b);

    public abstract class UnityEventBase { }
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        /// <summary>Handlers the scene binds to this event (the host's list); listeners added by code come after them.</summary>
        public void AddListener(UnityAction a) { calls.Add(a); }
        public void RemoveListener(UnityAction a) { calls.Remove(a); }
        public void RemoveAllListeners() { calls.Clear(); }
        public int GetPersistentEventCount() { return 0; }
        public void Invoke()
        {
            foreach (var c in calls.ToList())
                try { c(); } catch (Exception e) { Debug.LogException(e); }
        }
    }
    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) { calls.Add(a); }
        public void RemoveListener(UnityAction<T0> a) { calls.Remove(a); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke(T0 v)
        {
            foreach (var c in calls.ToList())
                try { c(v); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem _current;
        /// <summary>The scene's event system; one is made when the first is asked for.</summary>
        public static EventSystem current
        {
            get { if (!_current) _current = new GameObject("EventSystem").AddComponent<EventSystem>(); return _current; }
            set { _current = value; }
        }
        public GameObject currentSelectedGameObject { get; private set; }
        /// <summary>The host's pointer: set while a touch is on a UI element.</summary>
        public bool pointerOverUI;
        public void SetSelectedGameObject(GameObject g) { currentSelectedGameObject = g; }
        public bool IsPointerOverGameObject() { return pointerOverUI; }
        public bool IsPointerOverGameObject(int id) { return pointerOverUI; }
    }

    public class BaseEventData { public GameObject selectedObject; }
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem e) { }
        public Vector2 position, delta;
        public GameObject pointerPress, pointerEnter;
        public int clickCount = 1;
    }
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData e); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData e); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData e); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData e); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData e); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData e); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData e); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData e); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData e); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData e); }
}
