// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events): only the members the game's scripts use.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        /// <summary>The calls a view file wires, as the Inspector does: copied by Instantiate onto the copy's components; RemoveAllListeners keeps them.</summary>
        internal readonly List<KeyValuePair<Object, MethodInfo>> persistent = new List<KeyValuePair<Object, MethodInfo>>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke()
        {
            foreach (var p in persistent.ToArray()) if (p.Key != null) p.Value.Invoke(p.Key, null);
            foreach (var c in calls.ToArray()) c();
        }
        internal void CopyTo(UnityEvent other, Dictionary<Object, Object> map)
        {
            foreach (var p in persistent) other.persistent.Add(new KeyValuePair<Object, MethodInfo>((Object)Object.Remap(p.Key, map), p.Value));
        }
    }
}

namespace UnityEngine
{
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    /// <summary>A tap runs onClick while the button is interactable.</summary>
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            // The event data is ignored, so any pointer button clicks, unlike Unity, which runs
            // onClick only for the left button.
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
        internal override void CopyTo(Component other, Dictionary<Object, Object> map) { onClick.CopyTo(((Button)other).onClick, map); }
    }

    /// <summary>A drag (Host.Drag) moves its content and raises onValueChanged.</summary>
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        public Events.UnityEvent onValueChanged { get; private set; } = new Events.UnityEvent();
        internal override void CopyTo(Component other, Dictionary<Object, Object> map) { onValueChanged.CopyTo(((ScrollRect)other).onValueChanged, map); }
    }

    public class HorizontalLayoutGroup : MonoBehaviour
    {
        public RectOffset padding = new RectOffset();
    }
}
