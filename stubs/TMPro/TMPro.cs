// Stand-in for TextMesh Pro's TMPro text, input field, dropdown and font types: text and settings kept, nothing drawn (not Unity's or TextMesh Pro's code).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    [Flags] public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32, Strikethrough = 64, Superscript = 128, Subscript = 256, Highlight = 512 }
    public enum FontWeight { Thin = 100, ExtraLight = 200, Light = 300, Regular = 400, Medium = 500, SemiBold = 600, Bold = 700, Heavy = 800, Black = 900 }
    public enum TextAlignmentOptions
    {
        TopLeft = 257, Top = 258, TopRight = 260, TopJustified = 264, TopFlush = 272, TopGeoAligned = 288,
        Left = 513, Center = 514, Right = 516, Justified = 520, Flush = 528, CenterGeoAligned = 544,
        BottomLeft = 1025, Bottom = 1026, BottomRight = 1028, BottomJustified = 1032, BottomFlush = 1040, BottomGeoAligned = 1056,
        BaselineLeft = 2049, Baseline = 2050, BaselineRight = 2052, BaselineJustified = 2056, BaselineFlush = 2064, BaselineGeoAligned = 2080,
        MidlineLeft = 4097, Midline = 4098, MidlineRight = 4100, MidlineJustified = 4104, MidlineFlush = 4112, MidlineGeoAligned = 4128,
        CaplineLeft = 8193, Capline = 8194, CaplineRight = 8196, CaplineJustified = 8200, CaplineFlush = 8208, CaplineGeoAligned = 8224, Converted = 65535
    }
    public enum HorizontalAlignmentOptions { Left = 1, Center = 2, Right = 4, Justified = 8, Flush = 16, Geometry = 32 }
    public enum VerticalAlignmentOptions { Top = 256, Middle = 512, Bottom = 1024, Baseline = 2048, Geometry = 4096, Capline = 8192 }
    public enum TextOverflowModes { Overflow = 0, Ellipsis = 1, Masking = 2, Truncate = 3, ScrollRect = 4, Page = 5, Linked = 6 }
    public enum TextWrappingModes { NoWrap = 0, Normal = 1, PreserveWhitespace = 2, PreserveWhitespaceNoWrap = 3 }

    public class TMP_Asset : ScriptableObject { public int hashCode; public Material material; }

    public class TMP_FontAsset : TMP_Asset
    {
        public List<TMP_FontAsset> fallbackFontAssetTable = new List<TMP_FontAsset>();
        public bool HasCharacter(char c) { return true; }
        public bool HasCharacters(string text) { return true; }
        public static TMP_FontAsset CreateFontAsset(Font font) { return new TMP_FontAsset { name = font != null ? font.name : "" }; }
    }

    public class TMP_SpriteAsset : TMP_Asset { public List<TMP_SpriteAsset> fallbackSpriteAssets = new List<TMP_SpriteAsset>(); }

    public struct TMP_CharacterInfo
    {
        public char character;
        public int index, lineNumber, pageNumber;
        public bool isVisible;
        public Vector3 bottomLeft, topLeft, topRight, bottomRight;
        public Color32 color;
        public int materialReferenceIndex, vertexIndex;
    }

    public class TMP_TextInfo
    {
        public TMP_Text textComponent;
        public int characterCount, spriteCount, spaceCount, wordCount, linkCount, lineCount, pageCount, materialCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_TextInfo() { }
        public TMP_TextInfo(TMP_Text t) { textComponent = t; }
        public void ClearMeshInfo(bool updateMesh) { }
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        protected string m_text = "";
        internal TMP_TextInfo __info;
        float m_fontSize = 36f;
        public virtual string text { get { return m_text; } set { m_text = value ?? ""; havePropertiesChanged = true; } }
        public TMP_FontAsset font { get; set; }
        public Material fontSharedMaterial { get; set; }
        public Material fontMaterial { get { return fontSharedMaterial ?? (fontSharedMaterial = new Material((Shader)null)); } set { fontSharedMaterial = value; } }
        public Material[] fontSharedMaterials { get { return new[] { fontMaterial }; } set { if (value != null && value.Length > 0) fontSharedMaterial = value[0]; } }
        public TMP_SpriteAsset spriteAsset { get; set; }
        public float fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
        public float fontSizeMin { get; set; } = 18f;
        public float fontSizeMax { get; set; } = 72f;
        public bool enableAutoSizing { get; set; }
        public FontStyles fontStyle { get; set; }
        public FontWeight fontWeight { get; set; } = FontWeight.Regular;
        public bool isUsingBold { get { return (fontStyle & FontStyles.Bold) != 0; } }
        public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;
        public HorizontalAlignmentOptions horizontalAlignment { get { return (HorizontalAlignmentOptions)((int)alignment & 0xff); } set { alignment = (TextAlignmentOptions)(((int)alignment & 0xff00) | (int)value); } }
        public VerticalAlignmentOptions verticalAlignment { get { return (VerticalAlignmentOptions)((int)alignment & 0xff00); } set { alignment = (TextAlignmentOptions)(((int)alignment & 0xff) | (int)value); } }
        public float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
        public Color32 faceColor { get { return color; } set { color = value; } }
        public Color32 outlineColor { get; set; } = new Color32(0, 0, 0, 255);
        public float outlineWidth { get; set; }
        public bool overrideColorTags { get; set; }
        public bool richText { get; set; } = true;
        public bool parseCtrlCharacters { get; set; } = true;
        public bool isRightToLeftText { get; set; }
        public bool enableWordWrapping { get; set; } = true;
        public TextWrappingModes textWrappingMode { get { return enableWordWrapping ? TextWrappingModes.Normal : TextWrappingModes.NoWrap; } set { enableWordWrapping = value == TextWrappingModes.Normal || value == TextWrappingModes.PreserveWhitespace; } }
        public TextOverflowModes overflowMode { get; set; }
        public float characterSpacing { get; set; }
        public float wordSpacing { get; set; }
        public float lineSpacing { get; set; }
        public float paragraphSpacing { get; set; }
        public float characterWidthAdjustment { get; set; }
        public Vector4 margin { get; set; }
        public int maxVisibleCharacters { get; set; } = 99999;
        public int maxVisibleWords { get; set; } = 99999;
        public int maxVisibleLines { get; set; } = 99999;
        public int firstVisibleCharacter { get; set; }
        public int pageToDisplay { get; set; } = 1;
        public bool useMaxVisibleDescender { get; set; } = true;
        public bool autoSizeTextContainer { get; set; }
        public bool extraPadding { get; set; }
        public bool isOrthographic { get; set; } = true;
        public bool havePropertiesChanged { get; set; }
        public bool isTextOverflowing { get { return false; } }
        public bool isTextTruncated { get { return false; } }
        public TMP_Text linkedTextComponent { get; set; }
        public Mesh mesh { get; } = new Mesh();
        public virtual TMP_TextInfo textInfo { get { if (__info == null || havePropertiesChanged) ForceMeshUpdate(); return __info; } }
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector2(preferredWidth, preferredHeight)); } }
        public Bounds textBounds { get { return bounds; } }
        public float flexibleHeight { get { return -1; } }
        public float flexibleWidth { get { return -1; } }
        public float minWidth { get { return 0; } }
        public float minHeight { get { return 0; } }
        public float maxWidth { get { return 0; } }
        public float maxHeight { get { return 0; } }
        public int layoutPriority { get { return 0; } }
        public virtual float preferredWidth { get { float w = 0; foreach (var l in StripTags(m_text).Split('\n')) w = Math.Max(w, l.Length * fontSize * 0.5f); return w; } }
        public virtual float preferredHeight { get { return StripTags(m_text).Split('\n').Length * fontSize * (1f + lineSpacing / 100f); } }
        public float renderedWidth { get { return preferredWidth; } }
        public float renderedHeight { get { return preferredHeight; } }

        public void SetText(string sourceText) { text = sourceText; }
        public void SetText(string sourceText, bool syncTextInputBox) { text = sourceText; }
        public void SetText(string sourceText, float arg0) { text = Format(sourceText, arg0); }
        public void SetText(string sourceText, float arg0, float arg1) { text = Format(sourceText, arg0, arg1); }
        public void SetText(string sourceText, float arg0, float arg1, float arg2) { text = Format(sourceText, arg0, arg1, arg2); }
        public void SetText(StringBuilder sb) { text = sb == null ? "" : sb.ToString(); }
        public void SetText(char[] sourceText) { text = sourceText == null ? "" : new string(sourceText); }
        public void SetText(char[] sourceText, int start, int length) { text = sourceText == null ? "" : new string(sourceText, start, length); }
        public void SetCharArray(char[] sourceText) { SetText(sourceText); }
        public void SetCharArray(char[] sourceText, int start, int length) { SetText(sourceText, start, length); }
        public string GetParsedText() { return StripTags(m_text); }
        // TMP's "{0:2}" means the argument with 2 decimals
        static string Format(string src, params float[] args)
        {
            if (src == null) return "";
            var sb = new StringBuilder();
            for (int i = 0; i < src.Length; i++)
            {
                if (src[i] == '{')
                {
                    int close = src.IndexOf('}', i);
                    if (close > i)
                    {
                        string inner = src.Substring(i + 1, close - i - 1);
                        string[] parts = inner.Split(':');
                        int idx, dec = 0;
                        if (int.TryParse(parts[0], out idx) && idx < args.Length)
                        {
                            if (parts.Length > 1) int.TryParse(parts[1], out dec);
                            sb.Append(args[idx].ToString("F" + dec, System.Globalization.CultureInfo.InvariantCulture)); i = close; continue;
                        }
                    }
                }
                sb.Append(src[i]);
            }
            return sb.ToString();
        }
        internal static string StripTags(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '<') { int c = s.IndexOf('>', i); if (c > i) { i = c; continue; } }
                sb.Append(s[i]);
            }
            return sb.ToString();
        }
        public virtual void ForceMeshUpdate() { ForceMeshUpdate(false, false); }
        public virtual void ForceMeshUpdate(bool ignoreActiveState) { ForceMeshUpdate(ignoreActiveState, false); }
        public virtual void ForceMeshUpdate(bool ignoreActiveState, bool forceTextReparsing)
        {
            string p = richText ? StripTags(m_text) : m_text;
            var info = new TMP_TextInfo(this);
            info.characterCount = p.Length;
            info.characterInfo = new TMP_CharacterInfo[p.Length];
            int line = 0, words = 0, spaces = 0; bool inWord = false;
            for (int i = 0; i < p.Length; i++)
            {
                char ch = p[i];
                info.characterInfo[i] = new TMP_CharacterInfo { character = ch, index = i, lineNumber = line, isVisible = !char.IsWhiteSpace(ch), color = color };
                if (ch == '\n') line++;
                if (char.IsWhiteSpace(ch)) { spaces++; inWord = false; } else if (!inWord) { words++; inWord = true; }
            }
            info.lineCount = p.Length == 0 ? 0 : line + 1; info.wordCount = words; info.spaceCount = spaces; info.pageCount = 1;
            __info = info; havePropertiesChanged = false;
        }
        public void UpdateVertexData() { }
        public void UpdateMeshPadding() { }
        public void UpdateGeometry(Mesh mesh, int index) { }
        public virtual void ClearMesh() { }
        public Vector2 GetPreferredValues() { return new Vector2(preferredWidth, preferredHeight); }
        public Vector2 GetPreferredValues(string t) { string o = m_text; m_text = t ?? ""; var r = GetPreferredValues(); m_text = o; return r; }
        public Vector2 GetPreferredValues(float width, float height) { return GetPreferredValues(); }
        public Vector2 GetPreferredValues(string t, float width, float height) { return GetPreferredValues(t); }
        public TMP_TextInfo GetTextInfo(string t) { string o = m_text; m_text = t ?? ""; ForceMeshUpdate(); var r = __info; m_text = o; havePropertiesChanged = true; return r; }
        public Vector2 GetRenderedValues() { return GetPreferredValues(); }
        public Vector2 GetRenderedValues(bool onlyVisibleCharacters) { return GetPreferredValues(); }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text
    {
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
    }

    public class TMP_InputField : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler, IUpdateSelectedHandler
    {
        public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
        public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
        public enum CharacterValidation { None = 0, Digit = 1, Integer = 2, Decimal = 3, Alphanumeric = 4, Name = 5, Regex = 6, EmailAddress = 7, CustomValidator = 8 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SelectionEvent : UnityEvent<string> { }
        [Serializable] public class TextSelectionEvent : UnityEvent<string, int, int> { }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        string m_Text = "";
        public SubmitEvent onSubmit { get; set; } = new SubmitEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SelectionEvent onSelect { get; set; } = new SelectionEvent();
        public SelectionEvent onDeselect { get; set; } = new SelectionEvent();
        public TextSelectionEvent onTextSelection { get; set; } = new TextSelectionEvent();
        public TextSelectionEvent onEndTextSelection { get; set; } = new TextSelectionEvent();
        public OnValidateInput onValidateInput { get; set; }
        public TMP_Text textComponent { get; set; }
        public Graphic placeholder { get; set; }
        public RectTransform textViewport { get; set; }
        public TMP_FontAsset fontAsset { get; set; }
        public float pointSize { get; set; } = 14f;
        public int characterLimit { get; set; }
        public ContentType contentType { get; set; }
        public LineType lineType { get; set; }
        public InputType inputType { get; set; }
        public CharacterValidation characterValidation { get; set; }
        public bool readOnly { get; set; }
        public bool richText { get; set; } = true;
        public bool resetOnDeActivation { get; set; } = true;
        public bool restoreOriginalTextOnEscape { get; set; } = true;
        public bool onFocusSelectAll { get; set; } = true;
        public bool shouldHideMobileInput { get; set; }
        public int caretPosition { get; set; }
        public int stringPosition { get; set; }
        public int selectionAnchorPosition { get; set; }
        public int selectionFocusPosition { get; set; }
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
        public void ActivateInputField() { if (!isFocused) { isFocused = true; onSelect.Invoke(m_Text); } }
        public void DeactivateInputField() { DeactivateInputField(false); }
        public void DeactivateInputField(bool clearSelection) { if (isFocused) { isFocused = false; onEndEdit.Invoke(m_Text); onDeselect.Invoke(m_Text); } }
        public void ForceLabelUpdate() { if (textComponent != null) textComponent.text = m_Text; }
        public void MoveTextEnd(bool shift) { caretPosition = stringPosition = m_Text.Length; }
        public void MoveTextStart(bool shift) { caretPosition = stringPosition = 0; }
        public virtual void OnPointerClick(PointerEventData eventData) { ActivateInputField(); }
        public virtual void OnSubmit(BaseEventData eventData) { onSubmit.Invoke(m_Text); DeactivateInputField(); }
        public virtual void OnCancel(BaseEventData eventData) { DeactivateInputField(); }
        public virtual void OnUpdateSelected(BaseEventData eventData) { }
        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
    }

    public class TMP_Dropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable] public class OptionData
        {
            public string text; public Sprite image; public Color color = Color.white;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(Sprite image) { this.image = image; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public OptionData(string text, Sprite image, Color color) { this.text = text; this.image = image; this.color = color; }
        }
        [Serializable] public class OptionDataList { public List<OptionData> options = new List<OptionData>(); }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public TMP_Text captionText { get; set; }
        public Image captionImage { get; set; }
        public Graphic placeholder { get; set; }
        public TMP_Text itemText { get; set; }
        public Image itemImage { get; set; }
        public RectTransform template { get; set; }
        public float alphaFadeSpeed { get; set; } = 0.15f;
        public bool IsExpanded { get; private set; }
        public List<OptionData> options { get { return m_Options; } set { m_Options = value ?? new List<OptionData>(); RefreshShownValue(); } }
        public int value { get { return m_Value; } set { Set(value, true); } }
        public void SetValueWithoutNotify(int input) { Set(input, false); }
        void Set(int v, bool send)
        {
            if (v == m_Value || m_Options.Count == 0) return;
            m_Value = Mathf.Clamp(v, 0, m_Options.Count - 1);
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
        public void Show() { IsExpanded = true; }
        public void Hide() { IsExpanded = false; }
        public virtual void OnPointerClick(PointerEventData eventData) { Show(); }
        public virtual void OnSubmit(BaseEventData eventData) { Show(); }
        public virtual void OnCancel(BaseEventData eventData) { Hide(); }
    }

}
