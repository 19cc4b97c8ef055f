// Stand-in for Unity's UnityEngine.UI (Graphic, Image, Text, Selectable, Button, Toggle, Slider, Scrollbar, ScrollRect, layout, effects): state kept, listeners invoked (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        protected Color m_Color = Color.white;
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        CanvasRenderer __detachedRenderer;
        public CanvasRenderer canvasRenderer
        {
            get
            {
                var c = gameObject != null ? GetComponent<CanvasRenderer>() : null;
                if (c != null) return c;
                if (ReferenceEquals(__detachedRenderer, null) || !ReferenceEquals(__detachedRenderer.__owner, this)) __detachedRenderer = new CanvasRenderer { __owner = this };
                return __detachedRenderer;
            }
        }
        public virtual bool Raycast(Vector2 sp, Camera eventCamera) { return raycastTarget && isActiveAndEnabled; }
        /// <summary>
        /// The color is written to the renderer at once and duration and ignoreTimeScale are
        /// ignored, unlike Unity, which tweens the CanvasRenderer color over the duration.
        /// </summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true); }
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            var cr = canvasRenderer; if (cr == null) return;
            Color c = cr.GetColor();
            if (useRGB) { c.r = targetColor.r; c.g = targetColor.g; c.b = targetColor.b; }
            if (useAlpha) c.a = targetColor.a;
            cr.SetColor(c);
        }
        /// <summary>
        /// The alpha is set at once whatever the duration, unlike Unity, which fades it over time.
        /// </summary>
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { var cr = canvasRenderer; if (cr != null) cr.SetAlpha(alpha); }
    }

    public interface IMaskable { }
    public interface IClippable { }

    public abstract class MaskableGraphic : Graphic, IMaskable, IClippable
    {
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        Sprite m_Sprite, m_OverrideSprite;
        float m_FillAmount = 1f;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } set { m_OverrideSprite = value; } }
        public Type type { get; set; }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class Text : MaskableGraphic
    {
        protected string m_Text = "";
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, selectedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
        public static ColorBlock defaultColorBlock
        {
            get
            {
                return new ColorBlock
                {
                    normalColor = new Color32(255, 255, 255, 255), highlightedColor = new Color32(245, 245, 245, 255), pressedColor = new Color32(200, 200, 200, 255),
                    selectedColor = new Color32(245, 245, 245, 255), disabledColor = new Color32(200, 200, 200, 128), colorMultiplier = 1f, fadeDuration = 0.1f
                };
            }
        }
    }

    [Serializable]
    public struct SpriteState { public Sprite highlightedSprite, pressedSprite, selectedSprite, disabledSprite; }

    [Serializable]
    public class AnimationTriggers
    {
        public string normalTrigger = "Normal", highlightedTrigger = "Highlighted", pressedTrigger = "Pressed", selectedTrigger = "Selected", disabledTrigger = "Disabled";
    }

    [Serializable]
    public struct Navigation
    {
        [Flags] public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode { get; set; }
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }
        public static Navigation defaultNavigation { get { return new Navigation { mode = Mode.Automatic }; } }
    }

    public class Selectable : UIBehaviour, IMoveHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }
        protected enum SelectionState { Normal = 0, Highlighted = 1, Pressed = 2, Selected = 3, Disabled = 4 }
        static readonly List<Selectable> s_All = new List<Selectable>();
        public static Selectable[] allSelectablesArray { get { s_All.RemoveAll(s => s == null); return s_All.ToArray(); } }

        bool m_Interactable = true, m_GroupsAllowInteraction = true;
        /// <summary>
        /// Nothing in this stub sets isPointerDown to true, because IPointerDownHandler declares no
        /// OnPointerDown here, so the Pressed state never shows. In Unity, OnPointerDown sets the
        /// flag and may also select the object.
        /// </summary>
        bool isPointerInside, isPointerDown, hasSelection;
        Navigation m_Navigation = Navigation.defaultNavigation;
        public Navigation navigation { get { return m_Navigation; } set { m_Navigation = value; } }
        public Transition transition { get; set; } = Transition.ColorTint;
        public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
        public SpriteState spriteState { get; set; }
        public AnimationTriggers animationTriggers { get; set; } = new AnimationTriggers();
        public Graphic targetGraphic { get; set; }
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
        public Animator animator { get { return GetComponent<Animator>(); } }
        public bool interactable { get { return m_Interactable; } set { if (m_Interactable == value) return; m_Interactable = value; if (!value && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject) EventSystem.current.SetSelectedGameObject(null); OnSetProperty(); } }
        protected SelectionState currentSelectionState
        {
            get
            {
                if (!IsInteractable()) return SelectionState.Disabled;
                if (isPointerDown) return SelectionState.Pressed;
                if (hasSelection) return SelectionState.Selected;
                if (isPointerInside) return SelectionState.Highlighted;
                return SelectionState.Normal;
            }
        }
        protected override void Awake() { if (targetGraphic == null) targetGraphic = GetComponent<Graphic>(); }
        protected override void OnEnable() { if (!s_All.Contains(this)) s_All.Add(this); isPointerDown = false; DoStateTransition(currentSelectionState, true); }
        protected override void OnDisable() { s_All.Remove(this); isPointerInside = isPointerDown = hasSelection = false; }
        protected override void OnCanvasGroupChanged()
        {
            bool allow = true;
            for (var t = transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled) { if (!g.interactable) { allow = false; break; } if (g.ignoreParentGroups) break; }
            }
            m_GroupsAllowInteraction = allow;
        }
        public virtual bool IsInteractable() { OnCanvasGroupChanged(); return m_GroupsAllowInteraction && m_Interactable; }
        void OnSetProperty() { DoStateTransition(currentSelectionState, false); }
        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            if (!gameObject.activeInHierarchy) return;
            if (transition == Transition.ColorTint && targetGraphic != null)
            {
                Color c = state == SelectionState.Disabled ? colors.disabledColor : state == SelectionState.Pressed ? colors.pressedColor : state == SelectionState.Selected ? colors.selectedColor : state == SelectionState.Highlighted ? colors.highlightedColor : colors.normalColor;
                targetGraphic.CrossFadeColor(c * colors.colorMultiplier, instant ? 0f : colors.fadeDuration, true, true);
            }
            else if (transition == Transition.SpriteSwap && image != null)
            {
                Sprite s = state == SelectionState.Disabled ? spriteState.disabledSprite : state == SelectionState.Pressed ? spriteState.pressedSprite : state == SelectionState.Selected ? spriteState.selectedSprite : state == SelectionState.Highlighted ? spriteState.highlightedSprite : null;
                image.overrideSprite = s;
            }
            else if (transition == Transition.Animation && animator != null && animationTriggers != null)
            {
                string t = state == SelectionState.Disabled ? animationTriggers.disabledTrigger : state == SelectionState.Pressed ? animationTriggers.pressedTrigger : state == SelectionState.Selected ? animationTriggers.selectedTrigger : state == SelectionState.Highlighted ? animationTriggers.highlightedTrigger : animationTriggers.normalTrigger;
                animator.ResetTrigger(animationTriggers.normalTrigger); animator.ResetTrigger(animationTriggers.highlightedTrigger); animator.ResetTrigger(animationTriggers.pressedTrigger);
                animator.ResetTrigger(animationTriggers.selectedTrigger); animator.ResetTrigger(animationTriggers.disabledTrigger);
                animator.SetTrigger(t);
            }
        }

        /// <summary>
        /// Distances here run between transform positions. Unity instead measures from a point on
        /// this object's rect edge to the centre of each candidate's rect, so the picks can differ
        /// for large or offset rects.
        /// </summary>
        public Selectable FindSelectable(Vector3 dir)
        {
            dir = dir.normalized;
            Vector3 pos = transform.position;
            float best = float.NegativeInfinity; Selectable bestPick = null;
            foreach (var s in allSelectablesArray)
            {
                if (s == this || !s.IsInteractable() || !s.isActiveAndEnabled || s.navigation.mode == Navigation.Mode.None) continue;
                Vector3 v = s.transform.position - pos;
                float dot = Vector3.Dot(dir, v);
                if (dot <= 0) continue;
                float score = dot / v.sqrMagnitude;
                if (score > best) { best = score; bestPick = s; }
            }
            return bestPick;
        }
        public virtual Selectable FindSelectableOnLeft() { if (m_Navigation.mode == Navigation.Mode.Explicit) return m_Navigation.selectOnLeft; return (m_Navigation.mode & Navigation.Mode.Horizontal) != 0 ? FindSelectable(transform.rotation * Vector3.left) : null; }
        public virtual Selectable FindSelectableOnRight() { if (m_Navigation.mode == Navigation.Mode.Explicit) return m_Navigation.selectOnRight; return (m_Navigation.mode & Navigation.Mode.Horizontal) != 0 ? FindSelectable(transform.rotation * Vector3.right) : null; }
        public virtual Selectable FindSelectableOnUp() { if (m_Navigation.mode == Navigation.Mode.Explicit) return m_Navigation.selectOnUp; return (m_Navigation.mode & Navigation.Mode.Vertical) != 0 ? FindSelectable(transform.rotation * Vector3.up) : null; }
        public virtual Selectable FindSelectableOnDown() { if (m_Navigation.mode == Navigation.Mode.Explicit) return m_Navigation.selectOnDown; return (m_Navigation.mode & Navigation.Mode.Vertical) != 0 ? FindSelectable(transform.rotation * Vector3.down) : null; }
        void Navigate(AxisEventData e, Selectable sel) { if (sel != null && sel.IsActive()) e.selectedObject = sel.gameObject; }
        public virtual void OnMove(AxisEventData eventData)
        {
            switch (eventData.moveDir)
            {
                case MoveDirection.Right: Navigate(eventData, FindSelectableOnRight()); break;
                case MoveDirection.Up: Navigate(eventData, FindSelectableOnUp()); break;
                case MoveDirection.Left: Navigate(eventData, FindSelectableOnLeft()); break;
                case MoveDirection.Down: Navigate(eventData, FindSelectableOnDown()); break;
            }
        }
        public virtual void OnPointerUp(PointerEventData eventData) { if (eventData.button != PointerEventData.InputButton.Left) return; isPointerDown = false; DoStateTransition(currentSelectionState, false); }
        public virtual void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; DoStateTransition(currentSelectionState, false); }
        public virtual void OnPointerExit(PointerEventData eventData) { isPointerInside = false; DoStateTransition(currentSelectionState, false); }
        public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; DoStateTransition(currentSelectionState, false); }
        public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; DoStateTransition(currentSelectionState, false); }
        public virtual void Select()
        {
            var es = EventSystem.current;
            if (es == null || es.alreadySelecting) return;
            es.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
        void Press() { if (IsActive() && IsInteractable()) m_OnClick.Invoke(); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) Press(); }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }
    }

    public class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> m_Toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }
        public void RegisterToggle(Toggle t) { if (!m_Toggles.Contains(t)) m_Toggles.Add(t); }
        public void UnregisterToggle(Toggle t) { m_Toggles.Remove(t); }
        public void NotifyToggleOn(Toggle t, bool sendCallback = true)
        {
            foreach (var o in m_Toggles.ToArray()) if (o != t && o != null) { if (sendCallback) o.isOn = false; else o.SetIsOnWithoutNotify(false); }
        }
        public bool AnyTogglesOn() { return m_Toggles.Exists(x => x != null && x.isOn); }
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public Graphic graphic;
        bool m_IsOn;
        /// <summary>
        /// No member in this stub assigns m_Group, so the group branches never run. In Unity, the
        /// group property registers the toggle with its ToggleGroup.
        /// </summary>
        ToggleGroup m_Group;
        public bool isOn { get { return m_IsOn; } set { Set(value, true); } }
        public void SetIsOnWithoutNotify(bool value) { Set(value, false); }
        void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (m_Group != null && IsActive())
            {
                if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)) { m_IsOn = true; m_Group.NotifyToggleOn(this, sendCallback); }
            }
            if (graphic != null) graphic.CrossFadeAlpha(m_IsOn ? 1f : 0f, 0f, true);
            if (sendCallback) onValueChanged.Invoke(m_IsOn);
        }
        void InternalToggle() { if (IsActive() && IsInteractable()) isOn = !isOn; }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) InternalToggle(); }
        public virtual void OnSubmit(BaseEventData eventData) { InternalToggle(); }
        protected override void OnEnable() { base.OnEnable(); if (m_Group != null) m_Group.RegisterToggle(this); }
        protected override void OnDisable() { if (m_Group != null) m_Group.UnregisterToggle(this); base.OnDisable(); }
    }

    /// <summary>
    /// IDragHandler declares no OnDrag here, so dragging never changes the value. In Unity,
    /// dragging moves the slider.
    /// </summary>
    public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        float m_Min = 0f, m_Max = 1f, m_Value;
        bool m_Whole;
        public SliderEvent onValueChanged = new SliderEvent();
        public RectTransform fillRect { get; set; }
        public Direction direction { get; set; }
        public float minValue { get { return m_Min; } set { m_Min = value; Set(m_Value, true); } }
        public float maxValue { get { return m_Max; } set { m_Max = value; Set(m_Value, true); } }
        public bool wholeNumbers { get { return m_Whole; } set { m_Whole = value; Set(m_Value, true); } }
        public virtual float value { get { return m_Whole ? Mathf.Round(m_Value) : m_Value; } set { Set(value, true); } }
        public float normalizedValue { get { return Mathf.Approximately(m_Min, m_Max) ? 0f : Mathf.InverseLerp(m_Min, m_Max, value); } set { this.value = Mathf.Lerp(m_Min, m_Max, value); } }
        float Clamp(float v) { float lo = Math.Min(m_Min, m_Max), hi = Math.Max(m_Min, m_Max); v = Mathf.Clamp(v, lo, hi); if (m_Whole) v = Mathf.Round(v); return v; }
        protected virtual void Set(float input, bool sendCallback)
        {
            float n = Clamp(input);
            if (m_Value == n) return;
            m_Value = n;
            UpdateVisuals();
            if (sendCallback) onValueChanged.Invoke(n);
        }
        void UpdateVisuals()
        {
            // Only fillRect's anchorMax moves here, so RightToLeft and TopToBottom fill like their
            // opposites and no handle is placed. Unity sets anchorMin to one minus the normalized
            // value for reversed directions and also positions handleRect.
            if (fillRect != null) { Vector2 mx = fillRect.anchorMax; if (direction == Direction.LeftToRight || direction == Direction.RightToLeft) mx.x = normalizedValue; else mx.y = normalizedValue; fillRect.anchorMax = mx; }
        }
        public override void OnMove(AxisEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) { base.OnMove(eventData); return; }
            float step = wholeNumbers ? 1f : (maxValue - minValue) * 0.1f;
            bool horiz = direction == Direction.LeftToRight || direction == Direction.RightToLeft;
            bool rev = direction == Direction.RightToLeft || direction == Direction.TopToBottom;
            if (horiz && (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Right)) value += (eventData.moveDir == MoveDirection.Right) != rev ? step : -step;
            else if (!horiz && (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down)) value += (eventData.moveDir == MoveDirection.Up) != rev ? step : -step;
            else base.OnMove(eventData);
        }
    }

    public class Scrollbar : Selectable, IBeginDragHandler, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        float m_Value, m_Size = 0.2f;
        public ScrollEvent onValueChanged = new ScrollEvent();
        public Direction direction { get; set; }
        public int numberOfSteps { get; set; }
        public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }
        public float value
        {
            get { float v = m_Value; if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1); return v; }
            set { Set(value, true); }
        }
        void Set(float input, bool sendCallback)
        {
            float n = Mathf.Clamp01(input);
            if (m_Value == n) return;
            m_Value = n;
            if (sendCallback) onValueChanged.Invoke(value);
        }
    }

    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
    }

    public interface ILayoutController { }
    public interface ILayoutGroup : ILayoutController { }
    public interface ILayoutIgnorer { }

    public abstract class LayoutGroup : UIBehaviour, ILayoutGroup
    {
        public RectOffset padding { get; set; } = new RectOffset();
        protected RectTransform rectTransform { get { return transform as RectTransform; } }
        protected List<RectTransform> rectChildren
        {
            get
            {
                var l = new List<RectTransform>();
                for (int i = 0; i < transform.childCount; i++)
                {
                    var c = transform.GetChild(i) as RectTransform;
                    if (c == null || !c.gameObject.activeInHierarchy) continue;
                    var ig = c.GetComponent<LayoutElement>(); if (ig != null && ig.ignoreLayout) continue;
                    l.Add(c);
                }
                return l;
            }
        }
        /// <summary>
        /// The base preferred size here is the padding alone. In Unity, LayoutGroup subclasses
        /// compute totals from their children.
        /// </summary>
        public virtual float preferredWidth { get { return padding.horizontal; } }
        public virtual float preferredHeight { get { return padding.vertical; } }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
        public Constraint constraint { get; set; }
        public int constraintCount { get; set; } = 2;
        int Columns { get { int n = rectChildren.Count; if (constraint == Constraint.FixedColumnCount) return Math.Max(1, constraintCount); if (constraint == Constraint.FixedRowCount) return Math.Max(1, (n + constraintCount - 1) / Math.Max(1, constraintCount)); var rt = rectTransform; float w = rt != null ? rt.rect.width - padding.horizontal : cellSize.x; return Math.Max(1, (int)((w + spacing.x + 0.001f) / (cellSize.x + spacing.x))); } }
        /// <summary>
        /// For the Flexible constraint, the column count here comes from the rect's current width.
        /// Unity's grid bases its preferred width on the ceiling of the square root of the child
        /// count.
        /// </summary>
        public override float preferredWidth { get { int c = Columns; return padding.horizontal + c * cellSize.x + Math.Max(0, c - 1) * spacing.x; } }
        public override float preferredHeight { get { int c = Columns, r = (rectChildren.Count + c - 1) / c; return padding.vertical + r * cellSize.y + Math.Max(0, r - 1) * spacing.y; } }
    }

    public class LayoutElement : UIBehaviour, ILayoutIgnorer
    {
        public virtual bool ignoreLayout { get; set; }
    }

    public class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight { get; set; }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
    }

    public class Shadow : BaseMeshEffect
    {
    }
}
