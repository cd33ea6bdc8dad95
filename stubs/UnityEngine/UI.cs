// Stand-in for Unity's UI, event and pointer-event types (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        readonly List<(Object target, string method)> persistent = new List<(Object, string)>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        /// <summary>A listener set in the editor: a method of a component, kept through Instantiate.</summary>
        public void AddPersistentListener(Object target, string method) { persistent.Add((target, method)); }

        public void Invoke()
        {
            foreach (var (target, method) in persistent.ToList())
                if (target is MonoBehaviour mb) Engine.Send(mb, method);
            foreach (var call in listeners.ToList()) call();
        }

        internal UnityEvent CopyFor(Dictionary<Object, Object> map)
        {
            var copy = (UnityEvent)System.Activator.CreateInstance(GetType());
            foreach (var (target, method) in persistent)
                copy.persistent.Add((map.TryGetValue(target, out var t) ? t : target, method));
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public bool raycastTarget = true;
        public Color color = Color.white;
        public float fillAmount { get { return fill; } set { fill = System.Math.Clamp(value, 0, 1); } }
        /// <summary>
        /// This is empty here. Unity resizes the image's rectangle to its sprite's size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        ButtonClickedEvent clicked = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return clicked; } }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
