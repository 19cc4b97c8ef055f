// Stand-in for Unity's Canvas, CanvasGroup, CanvasRenderer, RectOffset, Font and text enums in UnityEngine: state only (not Unity's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }

    public class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
        public static event WillRenderCanvases willRenderCanvases;
        public static void ForceUpdateCanvases() { var h = willRenderCanvases; if (h != null) h(); }
        public RenderMode renderMode { get; set; }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public int targetDisplay { get; set; }
        public bool isRootCanvas { get { var p = transform == null ? null : transform.parent; return p == null || p.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas { get { Canvas r = this; for (var t = transform == null ? null : transform.parent; t != null; t = t.parent) { var c = t.GetComponent<Canvas>(); if (c != null) r = c; } return r; } }
        public int renderOrder { get { return sortingOrder; } }
        public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
    }

    public class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) { return blocksRaycasts; }
    }

    public class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        internal object __owner;
        public bool cull { get; set; }
        public bool cullTransparentMesh { get; set; }
        public bool hasMoved { get { return false; } }
        public int absoluteDepth { get { return 0; } }
        public void SetColor(Color c) { m_Color = c; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float a) { m_Color.a = a; }
        public float GetAlpha() { return m_Color.a; }
        public float GetInheritedAlpha() { float a = m_Color.a; for (var t = transform; t != null; t = t.parent) { var g = t.GetComponent<CanvasGroup>(); if (g != null && g.enabled) { a *= g.alpha; if (g.ignoreParentGroups) break; } } return a; }
        public void Clear() { }
        public void SetMaterial(Material m, int index) { }
        public void SetTexture(Texture t) { }
        public void SetMesh(Mesh m) { }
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
        public Rect Remove(Rect r) { return new Rect(r.x + left, r.y + bottom, r.width - horizontal, r.height - vertical); }
        public override string ToString() { return "RectOffset (l:" + left + " r:" + right + " t:" + top + " b:" + bottom + ")"; }
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public int fontSize { get; set; } = 14;
        public bool dynamic { get { return true; } }
        public Material material { get; set; }
        public bool HasCharacter(char c) { return true; }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world;
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = cam == null ? new Vector3(screenPoint.x, screenPoint.y, rect != null ? rect.position.z : 0) : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, rect != null ? rect.position.z - cam.transform.position.z : 0));
            return true;
        }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) { return RectangleContainsScreenPoint(rect, screenPoint, null); }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 lp; if (rect == null || !ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out lp)) return false;
            return rect.rect.Contains(lp);
        }
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint); }
        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos) { return cam != null ? cam.ScreenPointToRay(screenPos) : new Ray(new Vector3(screenPos.x, screenPos.y, -100f), Vector3.forward); }
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child) { var rt = child as RectTransform; return rt == null ? new Bounds() : new Bounds(rt.rect.center, rt.rect.size); }
        public static Bounds CalculateRelativeRectTransformBounds(Transform trans) { return CalculateRelativeRectTransformBounds(trans, trans); }
        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas) { return point; }
    }
}
