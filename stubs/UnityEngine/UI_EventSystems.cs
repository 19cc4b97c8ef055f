// Stand-in for Unity's UnityEngine.EventSystems: EventSystem selection, event data, handler interfaces, ExecuteEvents, EventTrigger, input modules (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    /// <summary>
    /// These handler interfaces declare no callbacks here, unlike Unity, where each declares its
    /// method (OnPointerDown, OnDrag, OnMove and so on). Nothing dispatches such events in this
    /// stub, so Selectable.OnMove and the drag handlers are never reached through ExecuteEvents.
    /// </summary>
    public interface IPointerDownHandler : IEventSystemHandler { }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { }
    public interface IDragHandler : IEventSystemHandler { }
    public interface IEndDragHandler : IEventSystemHandler { }
    public interface IDropHandler : IEventSystemHandler { }
    public interface IScrollHandler : IEventSystemHandler { }
    public interface IUpdateSelectedHandler : IEventSystemHandler { }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IMoveHandler : IEventSystemHandler { }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
    public interface ICancelHandler : IEventSystemHandler { }

    public enum MoveDirection { Left = 0, Up = 1, Right = 2, Down = 3, None = 4 }
    public enum EventTriggerType { PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5, Drop = 6, Scroll = 7, UpdateSelected = 8, Select = 9, Deselect = 10, Move = 11, InitializePotentialDrag = 12, BeginDrag = 13, EndDrag = 14, Submit = 15, Cancel = 16 }

    public abstract class AbstractEventData
    {
        protected bool m_Used;
        public virtual bool used { get { return m_Used; } }
        public virtual void Use() { m_Used = true; }
        public virtual void Reset() { m_Used = false; }
    }

    public class BaseEventData : AbstractEventData
    {
        readonly EventSystem m_EventSystem;
        public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
        public GameObject selectedObject { get { return m_EventSystem != null ? m_EventSystem.currentSelectedGameObject : null; } set { if (m_EventSystem != null) m_EventSystem.SetSelectedGameObject(value, this); } }
    }

    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem) { moveDir = MoveDirection.None; }
        public MoveDirection moveDir { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { eligibleForClick = false; pointerId = -1; clickCount = 0; useDragThreshold = true; button = InputButton.Left; }
        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public int clickCount { get; set; }
        public bool useDragThreshold { get; set; }
        public InputButton button { get; set; }
        public override string ToString() { return "<b>Position</b>: " + position + "\n<b>button</b>: " + button; }
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
        protected virtual void OnCanvasGroupChanged() { }
    }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();
        public static EventSystem current
        {
            get { systems.RemoveAll(s => s == null); return systems.Count > 0 ? systems[0] : null; }
            set { systems.RemoveAll(s => s == null); if (value == null) return; systems.Remove(value); systems.Insert(0, value); }
        }
        GameObject m_Selected;
        bool m_Selecting;
        public GameObject m_FirstSelected;
        public bool sendNavigationEvents { get; set; } = true;
        public GameObject currentSelectedGameObject { get { return m_Selected == null ? null : m_Selected; } }
        public bool alreadySelecting { get { return m_Selecting; } }
        // host-set: whether the pointer is over UI (IsPointerOverGameObject)
        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_Selecting) { Debug.LogError("Attempting to select " + selected + " while already selecting an object."); return; }
            if (selected == m_Selected) return;
            m_Selecting = true;
            try
            {
                ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.deselectHandler);
                m_Selected = selected;
                ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.selectHandler);
            }
            finally { m_Selecting = false; }
        }
        protected override void OnEnable() { systems.Remove(this); systems.Add(this); }
        protected override void OnDisable() { systems.Remove(this); }
        protected override void Start() { if (m_FirstSelected != null && m_Selected == null) SetSelectedGameObject(m_FirstSelected); }
        public override string ToString() { return "<b>Selected:</b>" + currentSelectedGameObject; }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        /// <summary>
        /// Only select, deselect, pointer-click and submit functors exist here. Unity provides one
        /// for every handler interface.
        /// </summary>
        public static EventFunction<ISelectHandler> selectHandler { get { return (h, d) => h.OnSelect(d); } }
        public static EventFunction<IDeselectHandler> deselectHandler { get { return (h, d) => h.OnDeselect(d); } }
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick((PointerEventData)d); } }
        public static EventFunction<ISubmitHandler> submitHandler { get { return (h, d) => h.OnSubmit(d); } }

        static void GetHandlers<T>(GameObject go, List<T> results) where T : IEventSystemHandler
        {
            results.Clear();
            if (go == null || !go.activeInHierarchy) return;
            foreach (var c in go.GetComponents<Component>())
            {
                if (!(c is T)) continue;
                var b = c as Behaviour;
                if (b != null && !b.isActiveAndEnabled) continue;
                results.Add((T)(object)c);
            }
        }
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            var list = new List<T>();
            GetHandlers(target, list);
            foreach (var h in list)
            {
                try { functor(h, eventData); }
                catch (Exception e) { Debug.LogException(e); }
            }
            // The result is true only if a handler ran and the event was marked used. Unity's
            // Execute returns true whenever any handler was found.
            return list.Count > 0 && eventData != null && eventData.used;
        }
    }

    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IDropHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
        ISelectHandler, IDeselectHandler, IScrollHandler, IMoveHandler, IUpdateSelectedHandler, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable] public class Entry { public EventTriggerType eventID = EventTriggerType.PointerClick; public TriggerEvent callback = new TriggerEvent(); }
        List<Entry> m_Delegates;
        public List<Entry> triggers { get { if (m_Delegates == null) m_Delegates = new List<Entry>(); return m_Delegates; } set { m_Delegates = value; } }
        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var e in triggers.ToArray()) if (e.eventID == id && e.callback != null) e.callback.Invoke(eventData);
        }
        public virtual void OnPointerEnter(PointerEventData eventData) { Execute(EventTriggerType.PointerEnter, eventData); }
        public virtual void OnPointerExit(PointerEventData eventData) { Execute(EventTriggerType.PointerExit, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
        public virtual void OnSelect(BaseEventData eventData) { Execute(EventTriggerType.Select, eventData); }
        public virtual void OnDeselect(BaseEventData eventData) { Execute(EventTriggerType.Deselect, eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
        public virtual void OnSubmit(BaseEventData eventData) { Execute(EventTriggerType.Submit, eventData); }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
    }

    public abstract class PointerInputModule : BaseInputModule
    {
    }

    // The pad's or the keyboard's submit goes to the selected object (the pointer's clicks are the host's: ExecuteEvents.pointerClickHandler).
    public class StandaloneInputModule : PointerInputModule
    {
        public float repeatDelay { get; set; } = 0.5f;
        public string submitButton { get; set; } = "Submit";
        /// <summary>
        /// Only the submit button is polled here, once per frame on this component's own Update.
        /// Unity's module is driven by the EventSystem and also sends pointer, move and cancel
        /// events.
        /// </summary>
        void Update()
        {
            var es = GetComponent<EventSystem>();
            if (es != null && es.sendNavigationEvents && Input.GetButtonDown(submitButton))
                ExecuteEvents.Execute(es.currentSelectedGameObject, new BaseEventData(es), ExecuteEvents.submitHandler);
        }
    }

}
