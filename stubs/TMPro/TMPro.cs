// Stand-in for TextMesh Pro's TMPro text, dropdown and font types: text and settings kept, nothing drawn (not Unity's or TextMesh Pro's code).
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

    public class TMP_Asset : ScriptableObject { }

    public class TMP_FontAsset : TMP_Asset
    {
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        protected string m_text = "";
        float m_fontSize = 36f;
        public virtual string text { get { return m_text; } set { m_text = value ?? ""; havePropertiesChanged = true; } }
        public float fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
        public FontStyles fontStyle { get; set; }
        public float lineSpacing { get; set; }
        public int maxVisibleCharacters { get; set; } = 99999;
        public bool havePropertiesChanged { get; set; }
        /// <summary>
        /// Bounds here are always centred on the origin; TextMesh Pro gives the bounds of the
        /// laid-out text mesh.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector2(preferredWidth, preferredHeight)); } }
        /// <summary>
        /// Width is estimated at half the font size per character of the longest tag-stripped line,
        /// with no font measured; TextMesh Pro measures the actual glyphs.
        /// </summary>
        public virtual float preferredWidth { get { float w = 0; foreach (var l in StripTags(m_text).Split('\n')) w = Math.Max(w, l.Length * fontSize * 0.5f); return w; } }
        public virtual float preferredHeight { get { return StripTags(m_text).Split('\n').Length * fontSize * (1f + lineSpacing / 100f); } }

        // TMP's "{0:2}" means the argument with 2 decimals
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
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_Dropdown : Selectable, ICancelHandler   // no list to show: the clicks that open it are not taken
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
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public TMP_Text captionText { get; set; }
        public Image captionImage { get; set; }
        public int value { get { return m_Value; } set { Set(value, true); } }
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
        public void AddOptions(List<string> o) { foreach (var s in o) m_Options.Add(new OptionData(s)); RefreshShownValue(); }
    }

}
