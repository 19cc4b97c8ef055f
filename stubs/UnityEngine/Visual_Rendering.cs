// Stand-in for Unity's renderers, materials, shaders, sprites, textures and meshes: state only (not Unity's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SpriteDrawMode { Simple = 0, Sliced = 1, Tiled = 2 }
    public enum SpriteTileMode { Continuous = 0, Adaptive = 1 }
    public enum SpriteMaskInteraction { None = 0, VisibleInsideMask = 1, VisibleOutsideMask = 2 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGBAFloat = 20 }

    public class Renderer : Component
    {
        internal bool __enabled = true;
        public bool enabled { get { return __enabled; } set { __enabled = value; } }
        public bool isVisible { get { return __enabled && gameObject != null && gameObject.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        string __sortingLayerName = "Default";
        public string sortingLayerName { get { return __sortingLayerName; } set { __sortingLayerName = value; } }
        public int rendererPriority { get; set; }
        public uint renderingLayerMask { get; set; } = 1;
        public bool forceRenderingOff { get; set; }
        public bool receiveShadows { get; set; }
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; }
        internal Material __material;
        internal Material[] __materials;
        public Material sharedMaterial { get { return __material; } set { __material = value; } }
        public Material material
        {
            get { if (__material == null) __material = new Material((Shader)null); else if (!__material.__instance) { __material = new Material(__material) { __instance = true }; } return __material; }
            set { __material = value; }
        }
        public Material[] sharedMaterials { get { return __materials ?? (__material == null ? new Material[0] : new[] { __material }); } set { __materials = value; __material = value != null && value.Length > 0 ? value[0] : null; } }
        public Material[] materials { get { if (__materials == null) return __material == null ? new Material[0] : new[] { material }; return __materials; } set { sharedMaterials = value; } }
        MaterialPropertyBlock __block;
        public void SetPropertyBlock(MaterialPropertyBlock b) { __block = b == null ? null : b.Copy(); }
        public void GetPropertyBlock(MaterialPropertyBlock dest) { if (dest != null) dest.CopyFrom(__block); }
        public bool HasPropertyBlock() { return __block != null; }
        internal Bounds? __bounds, __localBounds;
        public virtual Bounds bounds { get { return __bounds ?? new Bounds(transform != null ? transform.position : Vector3.zero, LocalSize()); } set { __bounds = value; } }
        public Bounds localBounds { get { return __localBounds ?? new Bounds(Vector3.zero, LocalSize()); } set { __localBounds = value; } }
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
        public SpriteTileMode tileMode { get; set; }
        public float adaptiveModeThreshold { get; set; } = 0.5f;
        public SpriteMaskInteraction maskInteraction { get; set; }
        internal override Vector3 LocalSize()
        {
            Vector3 s = transform != null ? transform.lossyScale : Vector3.one;
            Vector2 sz = sprite != null || drawMode != SpriteDrawMode.Simple ? size : Vector2.zero;
            return new Vector3(Mathf.Abs(sz.x * s.x), Mathf.Abs(sz.y * s.y), 0f);
        }
    }

    public class MeshRenderer : Renderer { public Mesh additionalVertexStreams { get; set; } }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        public Mesh mesh { get { if (sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; } set { sharedMesh = value; } }
    }

    public class LineRenderer : Renderer
    {
        List<Vector3> __positions = new List<Vector3> { Vector3.zero, new Vector3(0, 0, 1) };
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public AnimationCurve widthCurve { get; set; } = AnimationCurve.Constant(0, 1, 1);
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public Gradient colorGradient { get; set; } = new Gradient();
        public int numCornerVertices { get; set; }
        public int numCapVertices { get; set; }
        public bool generateLightingData { get; set; }
        public int positionCount
        {
            get { return __positions.Count; }
            set { if (value < 0) value = 0; while (__positions.Count > value) __positions.RemoveAt(__positions.Count - 1); while (__positions.Count < value) __positions.Add(Vector3.zero); }
        }
        [Obsolete] public void SetVertexCount(int count) { positionCount = count; }
        [Obsolete] public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        [Obsolete] public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetPosition(int index, Vector3 position) { if (index < 0 || index >= __positions.Count) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; } __positions[index] = position; }
        public Vector3 GetPosition(int index) { return index >= 0 && index < __positions.Count ? __positions[index] : Vector3.zero; }
        public void SetPositions(Vector3[] positions) { if (positions == null) return; for (int i = 0; i < positions.Length && i < __positions.Count; i++) __positions[i] = positions[i]; }
        public int GetPositions(Vector3[] positions) { int n = Math.Min(positions.Length, __positions.Count); for (int i = 0; i < n; i++) positions[i] = __positions[i]; return n; }
        public void Simplify(float tolerance) { }
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public bool emitting { get; set; } = true;
        public bool autodestruct { get; set; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public AnimationCurve widthCurve { get; set; } = AnimationCurve.Constant(0, 1, 1);
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public Gradient colorGradient { get; set; } = new Gradient();
        public float minVertexDistance { get; set; } = 0.1f;
        public int positionCount { get; private set; }
        public void Clear() { positionCount = 0; }
        public void AddPosition(Vector3 p) { positionCount++; }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        public Shader() { }
        public Shader(string name) { this.name = name; }
        public static Shader Find(string name) { return new Shader(name); }
        public static int PropertyToID(string name) { lock (ids) { int id; if (!ids.TryGetValue(name, out id)) { id = ids.Count + 1; ids[name] = id; } return id; } }
        internal static string IdToName(int id) { lock (ids) { foreach (var kv in ids) if (kv.Value == id) return kv.Key; } return "#" + id; }
        public bool isSupported { get { return true; } }
        public static void SetGlobalFloat(string n, float v) { globals[n] = v; }
        public static void SetGlobalFloat(int id, float v) { globals[IdToName(id)] = v; }
        public static void SetGlobalColor(string n, Color v) { globals[n] = v; }
        public static void SetGlobalVector(string n, Vector4 v) { globals[n] = v; }
        public static float GetGlobalFloat(string n) { object o; return globals.TryGetValue(n, out o) && o is float f ? f : 0f; }
        static readonly Dictionary<string, object> globals = new Dictionary<string, object>();
    }

    public class MaterialPropertyBlock
    {
        internal Dictionary<string, object> props = new Dictionary<string, object>();
        public bool isEmpty { get { return props.Count == 0; } }
        public void Clear() { props.Clear(); }
        internal MaterialPropertyBlock Copy() { var b = new MaterialPropertyBlock(); b.props = new Dictionary<string, object>(props); return b; }
        internal void CopyFrom(MaterialPropertyBlock o) { props = o == null ? new Dictionary<string, object>() : new Dictionary<string, object>(o.props); }
        T Get<T>(string n) { object o; return props.TryGetValue(n, out o) && o is T t ? t : default(T); }
        public void SetFloat(string n, float v) { props[n] = v; }
        public void SetFloat(int id, float v) { props[Shader.IdToName(id)] = v; }
        public void SetInt(string n, int v) { props[n] = (float)v; }
        public void SetInt(int id, int v) { props[Shader.IdToName(id)] = (float)v; }
        public void SetColor(string n, Color v) { props[n] = v; }
        public void SetColor(int id, Color v) { props[Shader.IdToName(id)] = v; }
        public void SetVector(string n, Vector4 v) { props[n] = v; }
        public void SetVector(int id, Vector4 v) { props[Shader.IdToName(id)] = v; }
        public void SetTexture(string n, Texture v) { props[n] = v; }
        public void SetTexture(int id, Texture v) { props[Shader.IdToName(id)] = v; }
        public float GetFloat(string n) { return Get<float>(n); }
        public float GetFloat(int id) { return Get<float>(Shader.IdToName(id)); }
        public int GetInt(string n) { return (int)Get<float>(n); }
        public Color GetColor(string n) { return Get<Color>(n); }
        public Color GetColor(int id) { return Get<Color>(Shader.IdToName(id)); }
        public Vector4 GetVector(string n) { return Get<Vector4>(n); }
        public Texture GetTexture(string n) { return Get<Texture>(n); }
    }

    public class Material : Object
    {
        internal bool __instance;
        internal Dictionary<string, object> props = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public bool enableInstancing { get; set; }
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : "Material"; }
        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            props = new Dictionary<string, object>(source.props);
            foreach (var k in source.keywords) keywords.Add(k);
        }
        public void CopyPropertiesFromMaterial(Material m) { if (m != null) props = new Dictionary<string, object>(m.props); }
        T Get<T>(string n) { object o; return props.TryGetValue(n, out o) && o is T t ? t : default(T); }
        public Color color { get { object o; return props.TryGetValue("_Color", out o) ? (Color)o : Color.white; } set { props["_Color"] = value; } }
        public Texture mainTexture { get { return Get<Texture>("_MainTex"); } set { props["_MainTex"] = value; } }
        public Vector2 mainTextureOffset { get { return Get<Vector2>("_MainTex_ST_offset"); } set { props["_MainTex_ST_offset"] = value; } }
        public Vector2 mainTextureScale { get { object o; return props.TryGetValue("_MainTex_ST_scale", out o) ? (Vector2)o : Vector2.one; } set { props["_MainTex_ST_scale"] = value; } }
        public string[] shaderKeywords { get { return new List<string>(keywords).ToArray(); } set { keywords.Clear(); if (value != null) foreach (var k in value) keywords.Add(k); } }
        public bool HasProperty(string n) { return props.ContainsKey(n); }
        public bool HasProperty(int id) { return props.ContainsKey(Shader.IdToName(id)); }
        public bool HasFloat(string n) { return props.TryGetValue(n, out object o) && o is float; }
        public bool HasColor(string n) { return props.TryGetValue(n, out object o) && o is Color; }
        public void SetFloat(string n, float v) { props[n] = v; }
        public void SetFloat(int id, float v) { props[Shader.IdToName(id)] = v; }
        public void SetInt(string n, int v) { props[n] = (float)v; }
        public void SetInt(int id, int v) { props[Shader.IdToName(id)] = (float)v; }
        public void SetInteger(string n, int v) { props[n] = (float)v; }
        public void SetInteger(int id, int v) { props[Shader.IdToName(id)] = (float)v; }
        public void SetColor(string n, Color v) { props[n] = v; }
        public void SetColor(int id, Color v) { props[Shader.IdToName(id)] = v; }
        public void SetVector(string n, Vector4 v) { props[n] = v; }
        public void SetVector(int id, Vector4 v) { props[Shader.IdToName(id)] = v; }
        public void SetTexture(string n, Texture v) { props[n] = v; }
        public void SetTexture(int id, Texture v) { props[Shader.IdToName(id)] = v; }
        public void SetFloatArray(string n, float[] v) { props[n] = v; }
        public float GetFloat(string n) { return Get<float>(n); }
        public float GetFloat(int id) { return Get<float>(Shader.IdToName(id)); }
        public int GetInt(string n) { return (int)Get<float>(n); }
        public int GetInt(int id) { return (int)Get<float>(Shader.IdToName(id)); }
        public int GetInteger(string n) { return (int)Get<float>(n); }
        public Color GetColor(string n) { return Get<Color>(n); }
        public Color GetColor(int id) { return Get<Color>(Shader.IdToName(id)); }
        public Vector4 GetVector(string n) { return Get<Vector4>(n); }
        public Vector4 GetVector(int id) { return Get<Vector4>(Shader.IdToName(id)); }
        public Texture GetTexture(string n) { return Get<Texture>(n); }
        public Texture GetTexture(int id) { return Get<Texture>(Shader.IdToName(id)); }
        public void EnableKeyword(string k) { keywords.Add(k); }
        public void DisableKeyword(string k) { keywords.Remove(k); }
        public bool IsKeywordEnabled(string k) { return keywords.Contains(k); }
        public void Lerp(Material a, Material b, float t) { color = Color.Lerp(a.color, b.color, t); }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.white)); return t; } }
        public static Texture2D blackTexture { get { var t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.black)); return t; } }
        static Color[] Fill(int n, Color c) { var a = new Color[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[Math.Max(0, width * height)]; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { this.format = format; }
        public Color GetPixel(int x, int y) { return x >= 0 && y >= 0 && x < width && y < height ? pixels[y * width + x] : Color.clear; }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var r = new Color[Math.Max(0, blockWidth * blockHeight)];
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = GetPixel(x + i, y + j);
            return r;
        }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) if (j * blockWidth + i < colors.Length) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }
        public void SetPixels(Color[] c) { if (c != null) Array.Copy(c, pixels, Math.Min(c.Length, pixels.Length)); }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public bool Reinitialize(int w, int h) { width = w; height = h; pixels = new Color[w * h]; return true; }
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
        public byte[] EncodeToPNG() { return new byte[0]; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }
        public Bounds bounds { get { float ppu = pixelsPerUnit <= 0 ? 100f : pixelsPerUnit; Vector2 sz = rect.size / ppu; Vector2 c = (rect.size * 0.5f - pivot) / ppu; return new Bounds(c, sz); } }
        public Sprite() { rect = new Rect(0, 0, 100, 100); pivot = new Vector2(50, 50); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border) { var s = Create(texture, rect, pivot, pixelsPerUnit); s.border = border; return s; }
    }
    public enum SpriteMeshType { FullRect = 0, Tight = 1 }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public int vertexCount { get { return vertices.Length; } }
        public Bounds bounds { get; set; }
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; normals = new Vector3[0]; }
        public void SetVertices(List<Vector3> v) { vertices = v.ToArray(); }
        public void SetTriangles(List<int> t, int sub) { triangles = t.ToArray(); }
        public void SetTriangles(int[] t, int sub) { triangles = t; }
        public void SetUVs(int ch, List<Vector2> u) { uv = u.ToArray(); }
        public void SetColors(List<Color> c) { colors = c.ToArray(); }
        public void RecalculateNormals() { }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero); foreach (var v in vertices) b.Encapsulate(v); bounds = b;
        }
        public void MarkDynamic() { }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }

    public class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool sortAtRoot { get; set; }
    }
}
