// Stand-in for Unity's Canvas, CanvasGroup, CanvasRenderer, RectOffset in UnityEngine: state only (not Unity's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public float planeDistance { get; set; } = 100f;
    }

    /// <summary>
    /// Unlike Unity's CanvasGroup, this stub has no blocksRaycasts property.
    /// </summary>
    public class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        internal object __owner;
        public void SetColor(Color c) { m_Color = c; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float a) { m_Color.a = a; }
    }

    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }
        public Rect Add(Rect r) { return new Rect(r.x - left, r.y - bottom, r.width + horizontal, r.height + vertical); }
        public override string ToString() { return "RectOffset (l:" + left + " r:" + right + " t:" + top + " b:" + bottom + ")"; }
    }
}
