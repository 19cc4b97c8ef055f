// Stand-in for Unity's renderers, materials, shaders, sprites, textures and meshes: state only (not Unity's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Renderers, materials, textures, sprites and meshes store the values set on them and derive
    /// bounds and sizes from those values, and nothing reaches a GPU.
    /// </summary>
    public enum SpriteDrawMode { Simple = 0, Sliced = 1, Tiled = 2 }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGBAFloat = 20 }

    public class Renderer : Component
    {
        internal bool __enabled = true;
        public bool enabled { get { return __enabled; } set { __enabled = value; } }
        public int sortingOrder { get; set; }
        string __sortingLayerName = "Default";
        public string sortingLayerName { get { return __sortingLayerName; } set { __sortingLayerName = value; } }
        internal Material __material;
        public Material material
        {
            get { if (__material == null) __material = new Material((Shader)null); else if (!__material.__instance) { __material = new Material(__material) { __instance = true }; } return __material; }
            set { __material = value; }
        }
        internal Bounds? __bounds, __localBounds;
        public virtual Bounds bounds { get { return __bounds ?? new Bounds(transform != null ? transform.position : Vector3.zero, LocalSize()); } set { __bounds = value; } }
        public void ResetBounds() { __bounds = null; }
        public void ResetLocalBounds() { __localBounds = null; }
        internal virtual Vector3 LocalSize() { return transform != null ? transform.lossyScale : Vector3.one; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        Vector2 __size = Vector2.one;
        public Vector2 size { get { return drawMode == SpriteDrawMode.Simple && sprite != null ? (Vector2)sprite.bounds.size : __size; } set { __size = value; } }
        internal override Vector3 LocalSize()
        {
            Vector3 s = transform != null ? transform.lossyScale : Vector3.one;
            Vector2 sz = sprite != null || drawMode != SpriteDrawMode.Simple ? size : Vector2.zero;
            return new Vector3(Mathf.Abs(sz.x * s.x), Mathf.Abs(sz.y * s.y), 0f);
        }
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        public Mesh mesh { get { if (sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; } set { sharedMesh = value; } }
    }

    public class LineRenderer : Renderer
    {
        List<Vector3> __positions = new List<Vector3> { Vector3.zero, new Vector3(0, 0, 1) };
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public int positionCount
        {
            get { return __positions.Count; }
            set { if (value < 0) value = 0; while (__positions.Count > value) __positions.RemoveAt(__positions.Count - 1); while (__positions.Count < value) __positions.Add(Vector3.zero); }
        }
        public void SetPosition(int index, Vector3 position) { if (index < 0 || index >= __positions.Count) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; } __positions[index] = position; }
        public Vector3 GetPosition(int index) { return index >= 0 && index < __positions.Count ? __positions[index] : Vector3.zero; }
        public void SetPositions(Vector3[] positions) { if (positions == null) return; for (int i = 0; i < positions.Length && i < __positions.Count; i++) __positions[i] = positions[i]; }
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        /// <summary>
        /// positionCount changes only through Clear, so it stays 0 here, while in Unity it grows as
        /// the trail is emitted.
        /// </summary>
        public int positionCount { get; private set; }
        public void Clear() { positionCount = 0; }
    }

    public class Shader : Object
    {
        public Shader() { }
        public Shader(string name) { this.name = name; }
    }

    public class Material : Object
    {
        internal bool __instance;
        internal Dictionary<string, object> props = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : "Material"; }
        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            props = new Dictionary<string, object>(source.props);
            foreach (var k in source.keywords) keywords.Add(k);
        }
        T Get<T>(string n) { object o; return props.TryGetValue(n, out o) && o is T t ? t : default(T); }
        /// <summary>
        /// A missing _Color property reads as white here, whereas Unity reports an error for a
        /// material without that property.
        /// </summary>
        public Color color { get { object o; return props.TryGetValue("_Color", out o) ? (Color)o : Color.white; } set { props["_Color"] = value; } }
        public void SetFloat(string n, float v) { props[n] = v; }
        public void SetInt(string n, int v) { props[n] = (float)v; }
        public void SetColor(string n, Color v) { props[n] = v; }
        public void SetTexture(string n, Texture v) { props[n] = v; }
        public float GetFloat(string n) { return Get<float>(n); }
        public Color GetColor(string n) { return Get<Color>(n); }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        static Color[] Fill(int n, Color c) { var a = new Color[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[Math.Max(0, width * height)]; }
        /// <summary>
        /// mipChain is ignored here, and no mip levels exist.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { this.format = format; }
        /// <summary>
        /// Coordinates outside the texture give Color.clear here, while Unity wraps or clamps them
        /// by the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) { return x >= 0 && y >= 0 && x < width && y < height ? pixels[y * width + x] : Color.clear; }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var r = new Color[Math.Max(0, blockWidth * blockHeight)];
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = GetPixel(x + i, y + j);
            return r;
        }
        public void SetPixels(Color[] c) { if (c != null) Array.Copy(c, pixels, Math.Min(c.Length, pixels.Length)); }
        /// <summary>
        /// Apply does nothing here, while in Unity it uploads the pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Bounds bounds { get { float ppu = pixelsPerUnit <= 0 ? 100f : pixelsPerUnit; Vector2 sz = rect.size / ppu; Vector2 c = (rect.size * 0.5f - pivot) / ppu; return new Bounds(c, sz); } }
        public Sprite() { rect = new Rect(0, 0, 100, 100); pivot = new Vector2(50, 50); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
        }
    }

    public class Mesh : Object
    {
        /// <summary>
        /// Setting vertices does not update bounds here, while Unity recalculates a mesh's bounds
        /// when its vertices are assigned.
        /// </summary>
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Bounds bounds { get; set; }
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; normals = new Vector3[0]; }
    }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }
}
