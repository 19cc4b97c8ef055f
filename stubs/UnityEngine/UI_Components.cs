// Stand-in for Unity's UnityEngine.UI (Graphic, Image, Text, Selectable, Button, Toggle, Slider, Scrollbar, ScrollRect, Dropdown, InputField, layout, effects): state kept, listeners invoked (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        protected Color m_Color = Color.white;
        protected Material m_Material;
        public static Material defaultGraphicMaterial { get { return new Material((Shader)null) { name = "Default UI Material" }; } }
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get; set; } = true;
        public Vector4 raycastPadding { get; set; }
        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }
        public virtual Material material { get { return m_Material != null ? m_Material : defaultMaterial; } set { m_Material = value; } }
        public virtual Material materialForRendering { get { return material; } }
        public virtual Texture mainTexture { get { return null; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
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
        public int depth { get { return 0; } }
        public virtual void SetAllDirty() { }
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void Rebuild(CanvasUpdate update) { }
        public virtual void SetNativeSize() { }
        public virtual bool Raycast(Vector2 sp, Camera eventCamera) { return raycastTarget && isActiveAndEnabled; }
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true); }
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            var cr = canvasRenderer; if (cr == null) return;
            Color c = cr.GetColor();
            if (useRGB) { c.r = targetColor.r; c.g = targetColor.g; c.b = targetColor.b; }
            if (useAlpha) c.a = targetColor.a;
            cr.SetColor(c);
        }
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { var cr = canvasRenderer; if (cr != null) cr.SetAlpha(alpha); }
        public Vector2 PixelAdjustPoint(Vector2 point) { return point; }
        public Rect GetPixelAdjustedRect() { return rectTransform != null ? rectTransform.rect : new Rect(); }
    }

    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

    public interface IMaskable { void RecalculateMasking(); }
    public interface IClippable { void RecalculateClipping(); }

    public abstract class MaskableGraphic : Graphic, IMaskable, IClippable
    {
        [Serializable] public class CullStateChangedEvent : UnityEvent<bool> { }
        public CullStateChangedEvent onCullStateChanged = new CullStateChangedEvent();
        public bool maskable { get; set; } = true;
        public bool isMaskingGraphic { get; set; }
        public virtual void RecalculateMasking() { }
        public virtual void RecalculateClipping() { }
        public virtual Material GetModifiedMaterial(Material baseMaterial) { return baseMaterial; }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }
        public enum OriginHorizontal { Left = 0, Right = 1 }
        public enum OriginVertical { Bottom = 0, Top = 1 }
        public enum Origin90 { BottomLeft = 0, TopLeft = 1, TopRight = 2, BottomRight = 3 }
        public enum Origin180 { Bottom = 0, Left = 1, Top = 2, Right = 3 }
        public enum Origin360 { Bottom = 0, Right = 1, Top = 2, Left = 3 }
        Sprite m_Sprite, m_OverrideSprite;
        float m_FillAmount = 1f;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } set { m_OverrideSprite = value; } }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public bool fillClockwise { get; set; } = true;
        public int fillOrigin { get; set; }
        public bool fillCenter { get; set; } = true;
        public bool preserveAspect { get; set; }
        public bool useSpriteMesh { get; set; }
        public float pixelsPerUnitMultiplier { get; set; } = 1f;
        public float alphaHitTestMinimumThreshold { get; set; }
        public bool hasBorder { get { return sprite != null && sprite.border.sqrMagnitude > 0f; } }
        public float pixelsPerUnit { get { return sprite != null ? sprite.pixelsPerUnit / 100f : 1f; } }
        public override Texture mainTexture { get { return sprite != null ? sprite.texture : null; } }
        public float preferredWidth { get { return sprite != null ? sprite.rect.width / pixelsPerUnit : 0f; } }
        public float preferredHeight { get { return sprite != null ? sprite.rect.height / pixelsPerUnit : 0f; } }
        public override void SetNativeSize()
        {
            var rt = rectTransform; if (rt == null || sprite == null) return;
            rt.anchorMax = rt.anchorMin; rt.sizeDelta = new Vector2(preferredWidth, preferredHeight);
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
        public override Texture mainTexture { get { return texture; } }
        public override void SetNativeSize() { var rt = rectTransform; if (rt != null && texture != null) rt.sizeDelta = new Vector2(texture.width * uvRect.width, texture.height * uvRect.height); }
    }

    public class Text : MaskableGraphic
    {
        protected string m_Text = "";
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool alignByGeometry { get; set; }
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;
        public float lineSpacing { get; set; } = 1f;
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        public virtual float preferredWidth { get { return m_Text.Length * fontSize * 0.5f; } }
        public virtual float preferredHeight { get { return (m_Text.Split('\n').Length) * fontSize * lineSpacing; } }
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
        public bool wrapAround { get; set; }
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
        public static int allSelectableCount { get { return allSelectablesArray.Length; } }
        public static int AllSelectablesNoAlloc(Selectable[] selectables) { var a = allSelectablesArray; int n = Math.Min(a.Length, selectables.Length); Array.Copy(a, selectables, n); return n; }

        bool m_Interactable = true, m_GroupsAllowInteraction = true;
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
        protected bool IsHighlighted() { return IsActive() && IsInteractable() && isPointerInside && !isPointerDown && !hasSelection; }
        protected bool IsPressed() { return IsActive() && IsInteractable() && isPointerDown; }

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
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && navigation.mode != Navigation.Mode.None && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            isPointerDown = true; DoStateTransition(currentSelectionState, false);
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
        void Press() { if (!IsActive() || !IsInteractable()) return; m_OnClick.Invoke(); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button != PointerEventData.InputButton.Left) return; Press(); }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); if (!IsActive() || !IsInteractable()) return; DoStateTransition(SelectionState.Pressed, false); }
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
        public void EnsureValidState() { if (!allowSwitchOff && !AnyTogglesOn() && m_Toggles.Count != 0) m_Toggles[0].isOn = true; }
        public bool AnyTogglesOn() { return m_Toggles.Exists(x => x != null && x.isOn); }
        public IEnumerable<Toggle> ActiveToggles() { return m_Toggles.FindAll(x => x != null && x.isOn); }
        public Toggle GetFirstActiveToggle() { return m_Toggles.Find(x => x != null && x.isOn); }
        public void SetAllTogglesOff(bool sendCallback = true) { bool old = allowSwitchOff; allowSwitchOff = true; foreach (var t in m_Toggles.ToArray()) if (t != null) { if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false); } allowSwitchOff = old; }
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ToggleTransition { None = 0, Fade = 1 }
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleTransition toggleTransition = ToggleTransition.Fade;
        public Graphic graphic;
        bool m_IsOn;
        ToggleGroup m_Group;
        public ToggleGroup group { get { return m_Group; } set { if (m_Group != null) m_Group.UnregisterToggle(this); m_Group = value; if (m_Group != null) { m_Group.RegisterToggle(this); if (m_IsOn) m_Group.NotifyToggleOn(this); } } }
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
        protected override void OnEnable() { base.OnEnable(); if (m_Group != null) m_Group.RegisterToggle(this); }
        protected override void OnDisable() { if (m_Group != null) m_Group.UnregisterToggle(this); base.OnDisable(); }
        void InternalToggle() { if (!IsActive() || !IsInteractable()) return; isOn = !isOn; }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button != PointerEventData.InputButton.Left) return; InternalToggle(); }
        public virtual void OnSubmit(BaseEventData eventData) { InternalToggle(); }
    }

    public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        float m_Min = 0f, m_Max = 1f, m_Value;
        bool m_Whole;
        public SliderEvent onValueChanged = new SliderEvent();
        public RectTransform fillRect { get; set; }
        public RectTransform handleRect { get; set; }
        public Direction direction { get; set; }
        public float minValue { get { return m_Min; } set { m_Min = value; Set(m_Value, true); } }
        public float maxValue { get { return m_Max; } set { m_Max = value; Set(m_Value, true); } }
        public bool wholeNumbers { get { return m_Whole; } set { m_Whole = value; Set(m_Value, true); } }
        public virtual float value { get { return m_Whole ? Mathf.Round(m_Value) : m_Value; } set { Set(value, true); } }
        public float normalizedValue { get { return Mathf.Approximately(m_Min, m_Max) ? 0f : Mathf.InverseLerp(m_Min, m_Max, value); } set { this.value = Mathf.Lerp(m_Min, m_Max, value); } }
        public virtual void SetValueWithoutNotify(float input) { Set(input, false); }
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
            if (fillRect != null) { Vector2 mx = fillRect.anchorMax; if (direction == Direction.LeftToRight || direction == Direction.RightToLeft) mx.x = normalizedValue; else mx.y = normalizedValue; fillRect.anchorMax = mx; }
        }
        public void SetDirection(Direction d, bool includeRectLayouts) { direction = d; }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { eventData.useDragThreshold = false; }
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
        public RectTransform handleRect { get; set; }
        public Direction direction { get; set; }
        public int numberOfSteps { get; set; }
        public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }
        public float value
        {
            get { float v = m_Value; if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1); return v; }
            set { Set(value, true); }
        }
        public virtual void SetValueWithoutNotify(float input) { Set(input, false); }
        void Set(float input, bool sendCallback)
        {
            float n = Mathf.Clamp01(input);
            if (m_Value == n) return;
            m_Value = n;
            if (sendCallback) onValueChanged.Invoke(value);
        }
        public void SetDirection(Direction d, bool includeRectLayouts) { direction = d; }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { eventData.useDragThreshold = false; }
    }

    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
        public enum ScrollbarVisibility { Permanent = 0, AutoHide = 1, AutoHideAndExpandViewport = 2 }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        Vector2 m_Normalized = new Vector2(0f, 1f);
        Scrollbar m_H, m_V;
        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public float elasticity { get; set; } = 0.1f;
        public bool inertia { get; set; } = true;
        public float decelerationRate { get; set; } = 0.135f;
        public float scrollSensitivity { get; set; } = 1f;
        public Vector2 velocity { get; set; }
        public ScrollbarVisibility horizontalScrollbarVisibility { get; set; }
        public ScrollbarVisibility verticalScrollbarVisibility { get; set; }
        public float horizontalScrollbarSpacing { get; set; }
        public float verticalScrollbarSpacing { get; set; }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
        public Scrollbar horizontalScrollbar { get { return m_H; } set { m_H = value; if (m_H != null) m_H.SetValueWithoutNotify(m_Normalized.x); } }
        public Scrollbar verticalScrollbar { get { return m_V; } set { m_V = value; if (m_V != null) m_V.SetValueWithoutNotify(m_Normalized.y); } }
        public RectTransform viewRect { get { return viewport != null ? viewport : transform as RectTransform; } }
        public Vector2 normalizedPosition { get { return m_Normalized; } set { SetNormalized(value); } }
        public float horizontalNormalizedPosition { get { return m_Normalized.x; } set { SetNormalized(new Vector2(value, m_Normalized.y)); } }
        public float verticalNormalizedPosition { get { return m_Normalized.y; } set { SetNormalized(new Vector2(m_Normalized.x, value)); } }
        public void SetNormalized(Vector2 v)
        {
            if (movementType == MovementType.Clamped) v = new Vector2(Mathf.Clamp01(v.x), Mathf.Clamp01(v.y));
            if (v == m_Normalized) return;
            m_Normalized = v;
            if (content != null && viewRect != null)
            {
                Vector2 hidden = content.rect.size - viewRect.rect.size;
                Vector2 p = content.anchoredPosition;
                if (horizontal && hidden.x > 0) p.x = -v.x * hidden.x;
                if (vertical && hidden.y > 0) p.y = (1f - v.y) * hidden.y;
                content.anchoredPosition = p;
            }
            if (m_H != null) m_H.SetValueWithoutNotify(v.x);
            if (m_V != null) m_V.SetValueWithoutNotify(v.y);
            onValueChanged.Invoke(v);
        }
        public void StopMovement() { velocity = Vector2.zero; }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnScroll(PointerEventData data) { Vector2 d = data.scrollDelta * scrollSensitivity * 0.01f; normalizedPosition = m_Normalized + new Vector2(horizontal ? -d.x : 0, vertical ? d.y : 0); }
        public virtual void Rebuild(CanvasUpdate executing) { }
    }

    public class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable] public class OptionData
        {
            public string text; public Sprite image;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(Sprite image) { this.image = image; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
        }
        [Serializable] public class OptionDataList { public List<OptionData> options = new List<OptionData>(); }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;
        public DropdownEvent onValueChanged = new DropdownEvent();
        public Text captionText { get; set; }
        public Image captionImage { get; set; }
        public Text itemText { get; set; }
        public Image itemImage { get; set; }
        public RectTransform template { get; set; }
        public float alphaFadeSpeed { get; set; } = 0.15f;
        public bool __shown;
        public List<OptionData> options { get { return m_Options; } set { m_Options = value ?? new List<OptionData>(); RefreshShownValue(); } }
        public int value { get { return m_Value; } set { Set(value, true); } }
        public void SetValueWithoutNotify(int input) { Set(input, false); }
        void Set(int v, bool send)
        {
            if (Application.isPlaying && (v == m_Value || m_Options.Count == 0)) return;
            m_Value = Mathf.Clamp(v, 0, Math.Max(0, m_Options.Count - 1));
            RefreshShownValue();
            if (send) onValueChanged.Invoke(m_Value);
        }
        public void RefreshShownValue()
        {
            var d = m_Options.Count > 0 && m_Value >= 0 && m_Value < m_Options.Count ? m_Options[m_Value] : null;
            if (captionText != null) captionText.text = d != null && d.text != null ? d.text : "";
            if (captionImage != null) { captionImage.sprite = d != null ? d.image : null; captionImage.enabled = captionImage.sprite != null; }
        }
        public void AddOptions(List<OptionData> o) { m_Options.AddRange(o); RefreshShownValue(); }
        public void AddOptions(List<string> o) { foreach (var s in o) m_Options.Add(new OptionData(s)); RefreshShownValue(); }
        public void AddOptions(List<Sprite> o) { foreach (var s in o) m_Options.Add(new OptionData(s)); RefreshShownValue(); }
        public void ClearOptions() { m_Options.Clear(); m_Value = 0; RefreshShownValue(); }
        public void Show() { __shown = true; }
        public void Hide() { __shown = false; }
        public bool IsExpanded { get { return __shown; } }
        public virtual void OnPointerClick(PointerEventData eventData) { Show(); }
        public virtual void OnSubmit(BaseEventData eventData) { Show(); }
        public virtual void OnCancel(BaseEventData eventData) { Hide(); }
    }

    public class InputField : Selectable, IPointerClickHandler, ISubmitHandler, IUpdateSelectedHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
        public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
        public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2, Alphanumeric = 3, Name = 4, EmailAddress = 5 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class EndEditEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        string m_Text = "";
        public SubmitEvent onSubmit = new SubmitEvent();
        public EndEditEvent onEndEdit = new EndEditEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public OnValidateInput onValidateInput { get; set; }
        public Text textComponent { get; set; }
        public Graphic placeholder { get; set; }
        public int characterLimit { get; set; }
        public ContentType contentType { get; set; }
        public LineType lineType { get; set; }
        public InputType inputType { get; set; }
        public CharacterValidation characterValidation { get; set; }
        public bool readOnly { get; set; }
        public int caretPosition { get; set; }
        public bool isFocused { get; private set; }
        public bool multiLine { get { return lineType != LineType.SingleLine; } }
        public string text { get { return m_Text; } set { SetText(value, true); } }
        public void SetTextWithoutNotify(string input) { SetText(input, false); }
        void SetText(string v, bool send)
        {
            v = v ?? "";
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (m_Text == v) return;
            m_Text = v;
            if (textComponent != null) textComponent.text = v;
            if (send) onValueChanged.Invoke(m_Text);
        }
        public void ActivateInputField() { isFocused = true; }
        public void DeactivateInputField() { if (isFocused) { isFocused = false; onEndEdit.Invoke(m_Text); } }
        public void ForceLabelUpdate() { if (textComponent != null) textComponent.text = m_Text; }
        public virtual void OnPointerClick(PointerEventData eventData) { ActivateInputField(); }
        public virtual void OnSubmit(BaseEventData eventData) { onSubmit.Invoke(m_Text); DeactivateInputField(); }
        public virtual void OnUpdateSelected(BaseEventData eventData) { }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
    }

    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal(); void CalculateLayoutInputVertical();
        float minWidth { get; } float preferredWidth { get; } float flexibleWidth { get; }
        float minHeight { get; } float preferredHeight { get; } float flexibleHeight { get; }
        int layoutPriority { get; }
    }
    public interface ILayoutController { void SetLayoutHorizontal(); void SetLayoutVertical(); }
    public interface ILayoutGroup : ILayoutController { }
    public interface ILayoutSelfController : ILayoutController { }
    public interface ILayoutIgnorer { bool ignoreLayout { get; } }

    public abstract class LayoutGroup : UIBehaviour, ILayoutGroup
    {
        public RectOffset padding { get; set; } = new RectOffset();
        public TextAnchor childAlignment { get; set; }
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
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
        public virtual float minWidth { get { return padding.horizontal; } }
        public virtual float preferredWidth { get { return padding.horizontal; } }
        public virtual float flexibleWidth { get { return 0; } }
        public virtual float minHeight { get { return padding.vertical; } }
        public virtual float preferredHeight { get { return padding.vertical; } }
        public virtual float flexibleHeight { get { return 0; } }
        public virtual int layoutPriority { get { return 0; } }
        protected void SetDirty() { }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
        public bool childForceExpandWidth { get; set; } = true;
        public bool childForceExpandHeight { get; set; } = true;
        public bool childControlWidth { get; set; } = true;
        public bool childControlHeight { get; set; } = true;
        public bool childScaleWidth { get; set; }
        public bool childScaleHeight { get; set; }
        public bool reverseArrangement { get; set; }
        protected void Arrange(bool vertical)
        {
            float pos = vertical ? -padding.top : padding.left;
            foreach (var c in rectChildren)
            {
                Vector2 s = c.sizeDelta;
                c.anchoredPosition = vertical ? new Vector2(c.anchoredPosition.x, pos - s.y * (1 - c.pivot.y)) : new Vector2(pos + s.x * c.pivot.x, c.anchoredPosition.y);
                pos += vertical ? -(s.y + spacing) : s.x + spacing;
            }
        }
        protected float Total(bool vertical) { float t = 0; int n = 0; foreach (var c in rectChildren) { t += vertical ? c.sizeDelta.y : c.sizeDelta.x; n++; } return t + Math.Max(0, n - 1) * spacing; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void SetLayoutHorizontal() { Arrange(false); }
        public override float preferredWidth { get { return padding.horizontal + Total(false); } }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void SetLayoutVertical() { Arrange(true); }
        public override float preferredHeight { get { return padding.vertical + Total(true); } }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }
        public Corner startCorner { get; set; }
        public Axis startAxis { get; set; }
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
        public Constraint constraint { get; set; }
        public int constraintCount { get; set; } = 2;
        int Columns { get { int n = rectChildren.Count; if (constraint == Constraint.FixedColumnCount) return Math.Max(1, constraintCount); if (constraint == Constraint.FixedRowCount) return Math.Max(1, (n + constraintCount - 1) / Math.Max(1, constraintCount)); var rt = rectTransform; float w = rt != null ? rt.rect.width - padding.horizontal : cellSize.x; return Math.Max(1, (int)((w + spacing.x + 0.001f) / (cellSize.x + spacing.x))); } }
        public override void SetLayoutHorizontal()
        {
            var kids = rectChildren; int cols = Columns;
            for (int i = 0; i < kids.Count; i++)
            {
                int x = startAxis == Axis.Horizontal ? i % cols : i / cols, y = startAxis == Axis.Horizontal ? i / cols : i % cols;
                kids[i].sizeDelta = cellSize;
                kids[i].anchoredPosition = new Vector2(padding.left + x * (cellSize.x + spacing.x) + cellSize.x * kids[i].pivot.x, -(padding.top + y * (cellSize.y + spacing.y) + cellSize.y * (1 - kids[i].pivot.y)));
            }
        }
        public override float preferredWidth { get { int c = Columns; return padding.horizontal + c * cellSize.x + Math.Max(0, c - 1) * spacing.x; } }
        public override float preferredHeight { get { int c = Columns, r = (rectChildren.Count + c - 1) / c; return padding.vertical + r * cellSize.y + Math.Max(0, r - 1) * spacing.y; } }
    }

    public class LayoutElement : UIBehaviour, ILayoutIgnorer
    {
        public virtual bool ignoreLayout { get; set; }
        public virtual float minWidth { get; set; } = -1;
        public virtual float minHeight { get; set; } = -1;
        public virtual float preferredWidth { get; set; } = -1;
        public virtual float preferredHeight { get; set; } = -1;
        public virtual float flexibleWidth { get; set; } = -1;
        public virtual float flexibleHeight { get; set; } = -1;
        public virtual int layoutPriority { get; set; } = 1;
    }

    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
    {
        public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }
        public FitMode horizontalFit { get; set; }
        public FitMode verticalFit { get; set; }
        public virtual void SetLayoutHorizontal() { Fit(false); }
        public virtual void SetLayoutVertical() { Fit(true); }
        void Fit(bool vertical)
        {
            var rt = transform as RectTransform; if (rt == null) return;
            var mode = vertical ? verticalFit : horizontalFit; if (mode == FitMode.Unconstrained) return;
            var lg = GetComponent<LayoutGroup>(); if (lg == null) return;
            float size = mode == FitMode.MinSize ? (vertical ? lg.minHeight : lg.minWidth) : (vertical ? lg.preferredHeight : lg.preferredWidth);
            rt.SetSizeWithCurrentAnchors(vertical ? RectTransform.Axis.Vertical : RectTransform.Axis.Horizontal, size);
        }
    }

    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null) return;
            for (int i = 0; i < layoutRoot.childCount; i++) { var c = layoutRoot.GetChild(i) as RectTransform; if (c != null) ForceRebuildLayoutImmediate(c); }
            foreach (var lc in layoutRoot.GetComponents<ILayoutController>()) { var b = lc as Behaviour; if (b != null && !b.isActiveAndEnabled) continue; lc.SetLayoutHorizontal(); lc.SetLayoutVertical(); }
        }
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }

    public static class LayoutUtility
    {
        public static float GetPreferredWidth(RectTransform rect) { var lg = rect.GetComponent<LayoutGroup>(); if (lg != null) return lg.preferredWidth; var t = rect.GetComponent<Text>(); return t != null ? t.preferredWidth : rect.rect.width; }
        public static float GetPreferredHeight(RectTransform rect) { var lg = rect.GetComponent<LayoutGroup>(); if (lg != null) return lg.preferredHeight; var t = rect.GetComponent<Text>(); return t != null ? t.preferredHeight : rect.rect.height; }
        public static float GetMinWidth(RectTransform rect) { return 0; }
        public static float GetMinHeight(RectTransform rect) { return 0; }
    }

    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
        public enum Unit { Centimeters = 0, Millimeters = 1, Inches = 2, Points = 3, Picas = 4 }
        public ScaleMode uiScaleMode { get; set; }
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public float dynamicPixelsPerUnit { get; set; } = 1f;
        public Unit physicalUnit { get; set; } = Unit.Points;
    }

    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects { None = 0, TwoD = 1, ThreeD = 2, All = 3 }
        public bool ignoreReversedGraphics { get; set; } = true;
        public BlockingObjects blockingObjects { get; set; }
        public LayerMask blockingMask { get; set; } = -1;
        public override Camera eventCamera { get { var c = GetComponent<Canvas>(); return c == null || c.renderMode == RenderMode.ScreenSpaceOverlay ? null : c.worldCamera; } }
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected Graphic graphic { get { return GetComponent<Graphic>(); } }
    }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
        public bool useGraphicAlpha { get; set; } = true;
    }

    public class Outline : Shadow { }
    public class Mask : UIBehaviour
    {
        public bool showMaskGraphic { get; set; } = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Graphic graphic { get { return GetComponent<Graphic>(); } }
        public virtual bool MaskEnabled() { return IsActive() && graphic != null; }
    }

    public class RectMask2D : UIBehaviour
    {
        public Vector4 padding { get; set; }
        public Vector2Int softness { get; set; }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Rect canvasRect { get { return rectTransform != null ? rectTransform.rect : new Rect(); } }
    }
}
