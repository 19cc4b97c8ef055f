// Stand-in for Unity's UnityEngine.EventSystems: EventSystem selection, event data, handler interfaces, ExecuteEvents, EventTrigger, input modules (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerMoveHandler : IEventSystemHandler { void OnPointerMove(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
    public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IMoveHandler : IEventSystemHandler { void OnMove(AxisEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
    public interface ICancelHandler : IEventSystemHandler { void OnCancel(BaseEventData eventData); }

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
        public BaseInputModule currentInputModule { get { return m_EventSystem != null ? m_EventSystem.currentInputModule : null; } }
        public GameObject selectedObject { get { return m_EventSystem != null ? m_EventSystem.currentSelectedGameObject : null; } set { if (m_EventSystem != null) m_EventSystem.SetSelectedGameObject(value, this); } }
    }

    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem) { moveDir = MoveDirection.None; }
        public Vector2 moveVector { get; set; }
        public MoveDirection moveDir { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public BaseRaycaster module;
        public float distance, index;
        public int depth, sortingLayer, sortingOrder, displayIndex;
        public Vector3 worldPosition, worldNormal;
        public Vector2 screenPosition;
        public bool isValid { get { return module != null && gameObject != null; } }
        public void Clear() { this = default(RaycastResult); }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }
        public enum FramePressState { Pressed = 0, Released = 1, PressedAndReleased = 2, NotChanged = 3 }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { eligibleForClick = false; pointerId = -1; clickCount = 0; useDragThreshold = true; button = InputButton.Left; }
        public GameObject pointerEnter { get; set; }
        public GameObject lastPress { get; private set; }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public GameObject pointerClick { get; set; }
        GameObject m_Press;
        public GameObject pointerPress { get { return m_Press; } set { if (m_Press != value) { lastPress = m_Press; m_Press = value; } } }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public List<GameObject> hovered = new List<GameObject>();
        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public Vector2 scrollDelta { get; set; }
        public bool useDragThreshold { get; set; }
        public bool dragging { get; set; }
        public InputButton button { get; set; }
        public float pressure { get; set; } = 1f;
        public Camera enterEventCamera { get { return pointerCurrentRaycast.module == null ? null : pointerCurrentRaycast.module.eventCamera; } }
        public Camera pressEventCamera { get { return pointerPressRaycast.module == null ? null : pointerPressRaycast.module.eventCamera; } }
        public bool IsPointerMoving() { return delta.sqrMagnitude > 0f; }
        public bool IsScrolling() { return scrollDelta.sqrMagnitude > 0f; }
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
        protected virtual void OnRectTransformDimensionsChange() { }
        protected virtual void OnBeforeTransformParentChanged() { }
        protected virtual void OnTransformParentChanged() { }
        protected virtual void OnDidApplyAnimationProperties() { }
        protected virtual void OnCanvasGroupChanged() { }
        protected virtual void OnCanvasHierarchyChanged() { }
        public bool IsDestroyed() { return this == null; }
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
        public int pixelDragThreshold { get; set; } = 10;
        public GameObject firstSelectedGameObject { get { return m_FirstSelected; } set { m_FirstSelected = value; } }
        public GameObject currentSelectedGameObject { get { return m_Selected == null ? null : m_Selected; } }
        [Obsolete] public GameObject lastSelectedGameObject { get { return null; } }
        public bool alreadySelecting { get { return m_Selecting; } }
        public bool isFocused { get; set; } = true;
        public BaseInputModule currentInputModule { get { return GetComponent<BaseInputModule>(); } }
        // host-set: whether the pointer is over UI (IsPointerOverGameObject)
        public bool __pointerOverGameObject;
        public bool IsPointerOverGameObject() { return __pointerOverGameObject; }
        public bool IsPointerOverGameObject(int pointerId) { return __pointerOverGameObject; }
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
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { raycastResults.Clear(); }
        public void UpdateModules() { }
        protected override void OnEnable() { systems.Remove(this); systems.Add(this); }
        protected override void OnDisable() { systems.Remove(this); }
        protected override void Start() { if (m_FirstSelected != null && m_Selected == null) SetSelectedGameObject(m_FirstSelected); }
        public override string ToString() { return "<b>Selected:</b>" + currentSelectedGameObject; }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        public static T ValidateEventData<T>(BaseEventData data) where T : class { var r = data as T; if (r == null) throw new ArgumentException("Invalid type: " + data.GetType() + " passed to event expecting " + typeof(T)); return r; }
        public static EventFunction<IPointerMoveHandler> pointerMoveHandler { get { return (h, d) => h.OnPointerMove(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get { return (h, d) => h.OnPointerEnter(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IPointerExitHandler> pointerExitHandler { get { return (h, d) => h.OnPointerExit(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get { return (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get { return (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag { get { return (h, d) => h.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IBeginDragHandler> beginDragHandler { get { return (h, d) => h.OnBeginDrag(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IDragHandler> dragHandler { get { return (h, d) => h.OnDrag(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IEndDragHandler> endDragHandler { get { return (h, d) => h.OnEndDrag(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IDropHandler> dropHandler { get { return (h, d) => h.OnDrop(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IScrollHandler> scrollHandler { get { return (h, d) => h.OnScroll(ValidateEventData<PointerEventData>(d)); } }
        public static EventFunction<IUpdateSelectedHandler> updateSelectedHandler { get { return (h, d) => h.OnUpdateSelected(d); } }
        public static EventFunction<ISelectHandler> selectHandler { get { return (h, d) => h.OnSelect(d); } }
        public static EventFunction<IDeselectHandler> deselectHandler { get { return (h, d) => h.OnDeselect(d); } }
        public static EventFunction<IMoveHandler> moveHandler { get { return (h, d) => h.OnMove(ValidateEventData<AxisEventData>(d)); } }
        public static EventFunction<ISubmitHandler> submitHandler { get { return (h, d) => h.OnSubmit(d); } }
        public static EventFunction<ICancelHandler> cancelHandler { get { return (h, d) => h.OnCancel(d); } }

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
            return list.Count > 0 && eventData != null && eventData.used;
        }
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (var t = root == null ? null : root.transform; t != null; t = t.parent)
                if (CanHandleEvent<T>(t.gameObject)) { Execute(t.gameObject, eventData, callbackFunction); return t.gameObject; }
            return null;
        }
        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler { var l = new List<T>(); GetHandlers(go, l); return l.Count > 0; }
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root == null ? null : root.transform; t != null; t = t.parent) if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            return null;
        }
    }

    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IDropHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
        ISelectHandler, IDeselectHandler, IScrollHandler, IMoveHandler, IUpdateSelectedHandler, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable] public class Entry { public EventTriggerType eventID = EventTriggerType.PointerClick; public TriggerEvent callback = new TriggerEvent(); }
        List<Entry> m_Delegates;
        public List<Entry> triggers { get { if (m_Delegates == null) m_Delegates = new List<Entry>(); return m_Delegates; } set { m_Delegates = value; } }
        [Obsolete] public List<Entry> delegates { get { return triggers; } set { triggers = value; } }
        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var e in triggers.ToArray()) if (e.eventID == id && e.callback != null) e.callback.Invoke(eventData);
        }
        public virtual void OnPointerEnter(PointerEventData eventData) { Execute(EventTriggerType.PointerEnter, eventData); }
        public virtual void OnPointerExit(PointerEventData eventData) { Execute(EventTriggerType.PointerExit, eventData); }
        public virtual void OnDrag(PointerEventData eventData) { Execute(EventTriggerType.Drag, eventData); }
        public virtual void OnDrop(PointerEventData eventData) { Execute(EventTriggerType.Drop, eventData); }
        public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
        public virtual void OnSelect(BaseEventData eventData) { Execute(EventTriggerType.Select, eventData); }
        public virtual void OnDeselect(BaseEventData eventData) { Execute(EventTriggerType.Deselect, eventData); }
        public virtual void OnScroll(PointerEventData eventData) { Execute(EventTriggerType.Scroll, eventData); }
        public virtual void OnMove(AxisEventData eventData) { Execute(EventTriggerType.Move, eventData); }
        public virtual void OnUpdateSelected(BaseEventData eventData) { Execute(EventTriggerType.UpdateSelected, eventData); }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { Execute(EventTriggerType.InitializePotentialDrag, eventData); }
        public virtual void OnBeginDrag(PointerEventData eventData) { Execute(EventTriggerType.BeginDrag, eventData); }
        public virtual void OnEndDrag(PointerEventData eventData) { Execute(EventTriggerType.EndDrag, eventData); }
        public virtual void OnSubmit(BaseEventData eventData) { Execute(EventTriggerType.Submit, eventData); }
        public virtual void OnCancel(BaseEventData eventData) { Execute(EventTriggerType.Cancel, eventData); }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        protected EventSystem eventSystem { get { return GetComponent<EventSystem>(); } }
        public virtual void Process() { }
        public virtual bool IsModuleSupported() { return true; }
        public virtual bool ShouldActivateModule() { return enabled && gameObject.activeInHierarchy; }
        public virtual void ActivateModule() { }
        public virtual void DeactivateModule() { }
        public virtual void UpdateModule() { }
        public virtual bool IsPointerOverGameObject(int pointerId) { var es = eventSystem; return es != null && es.__pointerOverGameObject; }
    }

    public abstract class PointerInputModule : BaseInputModule
    {
        public const int kMouseLeftId = -1, kMouseRightId = -2, kMouseMiddleId = -3, kFakeTouchesId = -4;
    }

    public class StandaloneInputModule : PointerInputModule
    {
        public string horizontalAxis { get; set; } = "Horizontal";
        public string verticalAxis { get; set; } = "Vertical";
        public string submitButton { get; set; } = "Submit";
        public string cancelButton { get; set; } = "Cancel";
        public float inputActionsPerSecond { get; set; } = 10f;
        public float repeatDelay { get; set; } = 0.5f;
        public bool forceModuleActive { get; set; }
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract Camera eventCamera { get; }
        public virtual int sortOrderPriority { get { return int.MinValue; } }
        public virtual int renderOrderPriority { get { return int.MinValue; } }
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
    }

}
