// Stand-in for Unity's UnityEngine Mathf, Color/Color32, Rect, Bounds, LayerMask, Random, AnimationCurve (not Unity's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Min(params float[] v) { if (v.Length == 0) return 0; float m = v[0]; for (int i = 1; i < v.Length; i++) if (v[i] < m) m = v[i]; return m; }
        public static int Min(params int[] v) { if (v.Length == 0) return 0; int m = v[0]; for (int i = 1; i < v.Length; i++) if (v[i] < m) m = v[i]; return m; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Max(params float[] v) { if (v.Length == 0) return 0; float m = v[0]; for (int i = 1; i < v.Length; i++) if (v[i] > m) m = v[i]; return m; }
        public static int Max(params int[] v) { if (v.Length == 0) return 0; int m = v[0]; for (int i = 1; i < v.Length; i++) if (v[i] > m) m = v[i]; return m; }
        public static float Exp(float p) { return (float)Math.Exp(p); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
        public static float Clamp(float v, float min, float max) { if (v < min) v = min; else if (v > max) v = max; return v; }
        public static int Clamp(int v, int min, int max) { if (v < min) v = min; else if (v > max) v = max; return v; }
        public static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float MoveTowards(float current, float target, float maxDelta) { if (Math.Abs(target - current) <= maxDelta) return target; return current + Sign(target - current) * maxDelta; }
        public static float MoveTowardsAngle(float current, float target, float maxDelta)
        {
            float d = DeltaAngle(current, target);
            if (-maxDelta < d && d < maxDelta) return target;
            target = current + d;
            return MoveTowards(current, target, maxDelta);
        }
        public static float Repeat(float t, float length) { return Clamp(t - Floor(t / length) * length, 0f, length); }
        public static float PingPong(float t, float length) { t = Repeat(t, length * 2f); return length - Math.Abs(t - length); }
        public static float InverseLerp(float a, float b, float v) { return a != b ? Clamp01((v - a) / (b - a)) : 0f; }
        public static float DeltaAngle(float current, float target) { float d = Repeat(target - current, 360f); if (d > 180f) d -= 360f; return d; }
        public static bool Approximately(float a, float b) { return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), 1.1754944e-38f * 8f); }
    }

    public struct Color : IEquatable<Color>
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color blue { get { return new Color(0, 0, 1, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f, 1); } }
        public static Color cyan { get { return new Color(0, 1, 1, 1); } }
        public static Color magenta { get { return new Color(1, 0, 1, 1); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
        public static Color clear { get { return new Color(0, 0, 0, 0); } }
        public float this[int i] { get { return i == 0 ? r : i == 1 ? g : i == 2 ? b : i == 3 ? a : throw new IndexOutOfRangeException(); } set { if (i == 0) r = value; else if (i == 1) g = value; else if (i == 2) b = value; else if (i == 3) a = value; else throw new IndexOutOfRangeException(); } }
        public static Color Lerp(Color x, Color y, float t) { t = Mathf.Clamp01(t); return LerpUnclamped(x, y, t); }
        public static Color LerpUnclamped(Color x, Color y, float t) { return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t); }
        public static Color operator +(Color x, Color y) { return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
        public static Color operator -(Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
        public static Color operator *(Color x, Color y) { return new Color(x.r * y.r, x.g * y.g, x.b * y.b, x.a * y.a); }
        public static Color operator *(Color x, float f) { return new Color(x.r * f, x.g * f, x.b * f, x.a * f); }
        public static Color operator *(float f, Color x) { return new Color(x.r * f, x.g * f, x.b * f, x.a * f); }
        public static Color operator /(Color x, float f) { return new Color(x.r / f, x.g / f, x.b / f, x.a / f); }
        public static bool operator ==(Color x, Color y) { return ((Vector4)x) == ((Vector4)y); }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public static implicit operator Vector4(Color c) { return new Vector4(c.r, c.g, c.b, c.a); }
        public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
        public bool Equals(Color o) { return r == o.r && g == o.g && b == o.b && a == o.a; }
        public override bool Equals(object o) { return o is Color c && Equals(c); }
        public override int GetHashCode() { return ((Vector4)this).GetHashCode(); }
        public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        static byte B(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255f); }
        public static implicit operator Color32(Color c) { return new Color32(B(c.r), B(c.g), B(c.b), B(c.a)); }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
        public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    public struct Rect : IEquatable<Rect>
    {
        float m_x, m_y, m_w, m_h;
        public Rect(float x, float y, float width, float height) { m_x = x; m_y = y; m_w = width; m_h = height; }
        public Rect(Vector2 position, Vector2 size) { m_x = position.x; m_y = position.y; m_w = size.x; m_h = size.y; }
        public float x { get { return m_x; } set { m_x = value; } }
        public float y { get { return m_y; } set { m_y = value; } }
        public float width { get { return m_w; } set { m_w = value; } }
        public float height { get { return m_h; } set { m_h = value; } }
        public Vector2 position { get { return new Vector2(m_x, m_y); } set { m_x = value.x; m_y = value.y; } }
        public Vector2 size { get { return new Vector2(m_w, m_h); } set { m_w = value.x; m_h = value.y; } }
        public Vector2 min { get { return new Vector2(xMin, yMin); } set { xMin = value.x; yMin = value.y; } }
        public Vector2 max { get { return new Vector2(xMax, yMax); } set { xMax = value.x; yMax = value.y; } }
        public float xMin { get { return Math.Min(m_x, m_x + m_w); } set { float o = xMax; m_x = value; m_w = o - m_x; } }
        public float yMin { get { return Math.Min(m_y, m_y + m_h); } set { float o = yMax; m_y = value; m_h = o - m_y; } }
        public float xMax { get { return Math.Max(m_x, m_x + m_w); } set { m_w = value - m_x; } }
        public float yMax { get { return Math.Max(m_y, m_y + m_h); } set { m_h = value - m_y; } }
        public static bool operator ==(Rect a, Rect b) { return a.Equals(b); }
        public static bool operator !=(Rect a, Rect b) { return !a.Equals(b); }
        public bool Equals(Rect o) { return m_x == o.m_x && m_y == o.m_y && m_w == o.m_w && m_h == o.m_h; }
        public override bool Equals(object o) { return o is Rect r && Equals(r); }
        public override int GetHashCode() { return m_x.GetHashCode() ^ (m_w.GetHashCode() << 2) ^ (m_y.GetHashCode() >> 2) ^ (m_h.GetHashCode() >> 1); }
        public override string ToString() { return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", m_x, m_y, m_w, m_h); }
    }

    public struct Bounds : IEquatable<Bounds>
    {
        Vector3 m_center, m_extents;
        public Bounds(Vector3 center, Vector3 size) { m_center = center; m_extents = size * 0.5f; }
        public Vector3 center { get { return m_center; } set { m_center = value; } }
        public Vector3 size { get { return m_extents * 2f; } set { m_extents = value * 0.5f; } }
        public Vector3 extents { get { return m_extents; } set { m_extents = value; } }
        public Vector3 min { get { return m_center - m_extents; } set { SetMinMax(value, max); } }
        public Vector3 max { get { return m_center + m_extents; } set { SetMinMax(min, value); } }
        public void SetMinMax(Vector3 mn, Vector3 mx) { m_extents = (mx - mn) * 0.5f; m_center = mn + m_extents; }
        public bool Contains(Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }
        public Vector3 ClosestPoint(Vector3 p) { Vector3 a = min, b = max; return new Vector3(Mathf.Clamp(p.x, a.x, b.x), Mathf.Clamp(p.y, a.y, b.y), Mathf.Clamp(p.z, a.z, b.z)); }
        public static bool operator ==(Bounds a, Bounds b) { return a.m_center == b.m_center && a.m_extents == b.m_extents; }
        public static bool operator !=(Bounds a, Bounds b) { return !(a == b); }
        public bool Equals(Bounds o) { return m_center.Equals(o.m_center) && m_extents.Equals(o.m_extents); }
        public override bool Equals(object o) { return o is Bounds b && Equals(b); }
        public override int GetHashCode() { return m_center.GetHashCode() ^ (m_extents.GetHashCode() << 2); }
        public override string ToString() { return "Center: " + m_center + ", Extents: " + m_extents; }
    }

    public struct LayerMask
    {
        int m_Mask;
        static readonly string[] names = new string[32];
        static LayerMask()
        {
            // Layer names come from this fixed table instead of the project's layer settings as in
            // Unity, so NameToLayer and GetMask know only these names. Indexes past the table stay
            // null, and LayerToName turns them into an empty string.
            string[] fixedNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Enemies", "Obstacles", "Projectile",
                "Breakable_obstacles", "Core", "Turret", "Hitable_summon", "Drop_item", "Ground", "Platforms", "OneWayPlatforms", "MovingPlatforms", "Projectiles", "Hole", "NoCollision" };
            for (int i = 0; i < fixedNames.Length; i++) names[i] = fixedNames[i];
        }
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask m) { return m.m_Mask; }
        public static implicit operator LayerMask(int i) { LayerMask m; m.m_Mask = i; return m; }
        public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? names[layer] ?? "" : ""; }
        public static int NameToLayer(string name) { if (string.IsNullOrEmpty(name)) return -1; for (int i = 0; i < 32; i++) if (names[i] == name) return i; return -1; }
        public static int GetMask(params string[] layerNames) { int m = 0; foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
        public override string ToString() { return m_Mask.ToString(); }
    }

    public static class Random
    {
        static uint s0, s1, s2, s3;
        static Random() { InitState(Environment.TickCount); }
        public static void InitState(int seed)
        {
            uint x = (uint)seed;
            s0 = x; s1 = x * 1812433253u + 1u; s2 = s1 * 1812433253u + 1u; s3 = s2 * 1812433253u + 1u;
            if ((s0 | s1 | s2 | s3) == 0) s0 = 1;
        }
        static uint Next()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1; s1 = s2; s2 = s3;
            s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
            return s3;
        }
        static float Next01() { return (Next() & 0x7fffff) / 8388607f; }
        public static float value { get { return Next01(); } }
        public static float Range(float min, float max) { return min + (max - min) * Next01(); }
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            if (max < min) { return min - (int)(Next() % (uint)((long)min - max)); }
            return min + (int)(Next() % (uint)((long)max - min));
        }
        public static Vector2 insideUnitCircle
        {
            get { float a = Range(0f, Mathf.PI * 2f), r = Mathf.Sqrt(Next01()); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); }
        }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent, inWeight, outWeight;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; inWeight = outWeight = 0; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; inWeight = outWeight = 0; }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> k = new List<Keyframe>();
        public WrapMode preWrapMode = WrapMode.ClampForever, postWrapMode = WrapMode.ClampForever;
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public Keyframe[] keys { get { return k.ToArray(); } set { k = new List<Keyframe>(value ?? new Keyframe[0]); k.Sort((a, b) => a.time.CompareTo(b.time)); } }
        public int length { get { return k.Count; } }
        public Keyframe this[int i] { get { return k[i]; } }
        public float Evaluate(float t)
        {
            int n = k.Count;
            if (n == 0) return 0f;
            if (n == 1) return k[0].value;
            float t0 = k[0].time, t1 = k[n - 1].time, len = t1 - t0;
            if (t < t0) t = WrapTime(t, preWrapMode, t0, len);
            else if (t > t1) t = WrapTime(t, postWrapMode, t0, len);
            if (t <= t0) return k[0].value;
            if (t >= t1) return k[n - 1].value;
            int i = 0; while (i < n - 2 && t > k[i + 1].time) i++;
            Keyframe a = k[i], b = k[i + 1];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
            float h00 = 2 * s3 - 3 * s2 + 1, h10 = s3 - 2 * s2 + s, h01 = -2 * s3 + 3 * s2, h11 = s3 - s2;
            return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
        }
        static float WrapTime(float t, WrapMode m, float t0, float len)
        {
            if (len <= 0f) return t0;
            if (m == WrapMode.Loop) return t0 + Mathf.Repeat(t - t0, len);
            if (m == WrapMode.PingPong) return t0 + Mathf.PingPong(t - t0, len);
            return t;
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
            float tan = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0, tan), new Keyframe(timeEnd, valueEnd, tan, 0));
        }
    }
}
