// Stand-in for Unity's Camera (orthographic/perspective point conversions), Ray and audio classes: state only, nothing drawn or played (not Unity's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Ray, the camera point conversions and the audio sources keep state only. Positions are
    /// computed from the transform and the Screen size, and audio time comes from an unscaled clock
    /// with no sound played.
    /// </summary>
    public struct Ray
    {
        Vector3 o, d;
        public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
        public Vector3 origin { get { return o; } set { o = value; } }
        public Vector3 direction { get { return d; } set { d = value.normalized; } }
        public override string ToString() { return "Origin: " + o + ", Dir: " + d; }
    }

    public class Camera : Behaviour
    {
        static Camera __mainCache; static int __mainFrame = -1;
        public static Camera main
        {
            get
            {
                if (__mainFrame == Time.frameCount && __mainCache != null && __mainCache.isActiveAndEnabled && __mainCache.CompareTag("MainCamera")) return __mainCache;
                Camera best = null;
                foreach (var c in Object.FindObjectsOfType<Camera>())
                    if (c.isActiveAndEnabled && c.CompareTag("MainCamera") && (best == null || c.depth < best.depth)) best = c;
                __mainCache = best; __mainFrame = Time.frameCount;
                return best;
            }
        }

        /// <summary>
        /// A camera here starts orthographic, whereas a Camera component added in Unity starts in
        /// perspective mode.
        /// </summary>
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float depth { get; set; } = -1f;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        float __aspect = -1f;
        public float aspect { get { return __aspect > 0 ? __aspect : (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); } set { __aspect = value; } }
        float ScreenW { get { return Screen.width; } }
        float ScreenH { get { return Screen.height; } }
        public Rect pixelRect
        {
            get { Rect r = rect; return new Rect(r.x * ScreenW, r.y * ScreenH, r.width * ScreenW, r.height * ScreenH); }
            set { rect = new Rect(value.x / ScreenW, value.y / ScreenH, value.width / ScreenW, value.height / ScreenH); }
        }
        public int pixelWidth { get { return (int)Math.Round(pixelRect.width); } }
        public int pixelHeight { get { return (int)Math.Round(pixelRect.height); } }

        Vector3 Pos { get { return transform != null ? transform.position : Vector3.zero; } }
        Quaternion Rot { get { return transform != null ? transform.rotation : Quaternion.identity; } }

        public Vector3 WorldToViewportPoint(Vector3 world)
        {
            Vector3 l = Quaternion.Inverse(Rot) * (world - Pos);
            float halfH = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f) * l.z;
            if (Math.Abs(halfH) < 1e-12f) halfH = 1e-12f;
            return new Vector3(l.x / (halfH * aspect) * 0.5f + 0.5f, l.y / halfH * 0.5f + 0.5f, l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 vp)
        {
            float halfH = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f) * vp.z;
            Vector3 l = new Vector3((vp.x - 0.5f) * 2f * halfH * aspect, (vp.y - 0.5f) * 2f * halfH, vp.z);
            return Pos + Rot * l;
        }
        public Vector3 ViewportToScreenPoint(Vector3 vp) { Rect r = pixelRect; return new Vector3(r.x + vp.x * r.width, r.y + vp.y * r.height, vp.z); }
        public Vector3 ScreenToViewportPoint(Vector3 sp) { Rect r = pixelRect; return new Vector3(r.width == 0 ? 0 : (sp.x - r.x) / r.width, r.height == 0 ? 0 : (sp.y - r.y) / r.height, sp.z); }
        public Vector3 WorldToScreenPoint(Vector3 world) { return ViewportToScreenPoint(WorldToViewportPoint(world)); }
        public Vector3 ScreenToWorldPoint(Vector3 sp) { return ViewportToWorldPoint(ScreenToViewportPoint(sp)); }
        public Ray ViewportPointToRay(Vector3 vp)
        {
            if (orthographic) return new Ray(ViewportToWorldPoint(new Vector3(vp.x, vp.y, nearClipPlane)), Rot * Vector3.forward);
            Vector3 p = ViewportToWorldPoint(new Vector3(vp.x, vp.y, nearClipPlane));
            return new Ray(Pos, p - Pos);
        }
        public Ray ScreenPointToRay(Vector3 sp) { return ViewportPointToRay(ScreenToViewportPoint(sp)); }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        bool __playing, __paused;
        float __start, __pausedAt;
        float Now { get { return Time.unscaledTime; } }
        public float time { get { if (!__playing) return 0f; float e = ((__paused ? __pausedAt : Now) - __start) * pitch; return clip == null || clip.length <= 0 ? e : (loop ? e % clip.length : Math.Min(e, clip.length)); } set { __start = Now - value / Math.Max(Math.Abs(pitch), 1e-6f); } }
        internal override void __HostEnable() { if (playOnAwake && clip != null) Play(); }
        internal override void __HostDisable() { Stop(); }
        /// <summary>
        /// Play only records the start time against Time.unscaledTime, and the clip is never
        /// decoded or heard.
        /// </summary>
        public void Play() { __playing = true; __paused = false; __start = Now; }
        public void Stop() { __playing = false; __paused = false; }
        public void Pause() { if (__playing && !__paused) { __paused = true; __pausedAt = Now; } }
        public static readonly List<AudioClip> __clipsAtPoint = new List<AudioClip>();
    }
}
