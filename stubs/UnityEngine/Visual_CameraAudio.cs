// Stand-in for Unity's Camera (orthographic/perspective point conversions), Ray and audio classes: state only, nothing drawn or played (not Unity's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum CameraType { Game = 1, SceneView = 2, Preview = 4, VR = 8, Reflection = 16 }
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }
    public enum AudioVelocityUpdateMode { Auto = 0, Fixed = 1, Dynamic = 2 }
    public enum FFTWindow { Rectangular = 0, Triangle = 1, Hamming = 2, Hanning = 3, Blackman = 4, BlackmanHarris = 5 }

    public struct Ray
    {
        Vector3 o, d;
        public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
        public Vector3 origin { get { return o; } set { o = value; } }
        public Vector3 direction { get { return d; } set { d = value.normalized; } }
        public Vector3 GetPoint(float distance) { return o + d * distance; }
        public override string ToString() { return "Origin: " + o + ", Dir: " + d; }
    }

    public class Camera : Behaviour
    {
        public enum MonoOrStereoscopicEye { Left = 0, Right = 1, Mono = 2 }
        public static Camera current { get { return main; } }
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
        public static Camera[] allCameras { get { var l = new List<Camera>(); foreach (var c in Object.FindObjectsOfType<Camera>()) if (c.isActiveAndEnabled) l.Add(c); return l.ToArray(); } }
        public static int allCamerasCount { get { return allCameras.Length; } }

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; } = -1f;
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public CameraType cameraType { get; set; } = CameraType.Game;
        public bool useOcclusionCulling { get; set; } = true;
        public bool allowHDR { get; set; }
        public bool allowMSAA { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        float __aspect = -1f;
        public float aspect { get { return __aspect > 0 ? __aspect : (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); } set { __aspect = value; } }
        public void ResetAspect() { __aspect = -1f; }
        float ScreenW { get { return Screen.width; } }
        float ScreenH { get { return Screen.height; } }
        public Rect pixelRect
        {
            get { Rect r = rect; return new Rect(r.x * ScreenW, r.y * ScreenH, r.width * ScreenW, r.height * ScreenH); }
            set { rect = new Rect(value.x / ScreenW, value.y / ScreenH, value.width / ScreenW, value.height / ScreenH); }
        }
        public int pixelWidth { get { return (int)Math.Round(pixelRect.width); } }
        public int pixelHeight { get { return (int)Math.Round(pixelRect.height); } }
        public int scaledPixelWidth { get { return pixelWidth; } }
        public int scaledPixelHeight { get { return pixelHeight; } }
        public Vector3 velocity { get { return Vector3.zero; } }

        Vector3 Pos { get { return transform != null ? transform.position : Vector3.zero; } }
        Quaternion Rot { get { return transform != null ? transform.rotation : Quaternion.identity; } }

        public Vector3 WorldToViewportPoint(Vector3 world)
        {
            Vector3 l = Quaternion.Inverse(Rot) * (world - Pos);
            float halfH = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f) * l.z;
            if (Math.Abs(halfH) < 1e-12f) halfH = 1e-12f;
            return new Vector3(l.x / (halfH * aspect) * 0.5f + 0.5f, l.y / halfH * 0.5f + 0.5f, l.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 world, MonoOrStereoscopicEye eye) { return WorldToViewportPoint(world); }
        public Vector3 ViewportToWorldPoint(Vector3 vp)
        {
            float halfH = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f) * vp.z;
            Vector3 l = new Vector3((vp.x - 0.5f) * 2f * halfH * aspect, (vp.y - 0.5f) * 2f * halfH, vp.z);
            return Pos + Rot * l;
        }
        public Vector3 ViewportToWorldPoint(Vector3 vp, MonoOrStereoscopicEye eye) { return ViewportToWorldPoint(vp); }
        public Vector3 ViewportToScreenPoint(Vector3 vp) { Rect r = pixelRect; return new Vector3(r.x + vp.x * r.width, r.y + vp.y * r.height, vp.z); }
        public Vector3 ScreenToViewportPoint(Vector3 sp) { Rect r = pixelRect; return new Vector3(r.width == 0 ? 0 : (sp.x - r.x) / r.width, r.height == 0 ? 0 : (sp.y - r.y) / r.height, sp.z); }
        public Vector3 WorldToScreenPoint(Vector3 world) { return ViewportToScreenPoint(WorldToViewportPoint(world)); }
        public Vector3 WorldToScreenPoint(Vector3 world, MonoOrStereoscopicEye eye) { return WorldToScreenPoint(world); }
        public Vector3 ScreenToWorldPoint(Vector3 sp) { return ViewportToWorldPoint(ScreenToViewportPoint(sp)); }
        public Vector3 ScreenToWorldPoint(Vector3 sp, MonoOrStereoscopicEye eye) { return ScreenToWorldPoint(sp); }
        public Ray ViewportPointToRay(Vector3 vp)
        {
            if (orthographic) return new Ray(ViewportToWorldPoint(new Vector3(vp.x, vp.y, nearClipPlane)), Rot * Vector3.forward);
            Vector3 p = ViewportToWorldPoint(new Vector3(vp.x, vp.y, nearClipPlane));
            return new Ray(Pos, p - Pos);
        }
        public Ray ScreenPointToRay(Vector3 sp) { return ViewportPointToRay(ScreenToViewportPoint(sp)); }
        public void Render() { }
        public void CopyFrom(Camera other)
        {
            if (other == null) return;
            orthographic = other.orthographic; orthographicSize = other.orthographicSize; fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane;
            farClipPlane = other.farClipPlane; depth = other.depth; cullingMask = other.cullingMask; backgroundColor = other.backgroundColor; clearFlags = other.clearFlags; rect = other.rect;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
        public int samples { get; set; }
        public int channels { get; set; } = 2;
        public int frequency { get; set; } = 44100;
        public AudioDataLoadState loadState { get; set; } = AudioDataLoadState.Loaded;
        public bool preloadAudioData { get; set; } = true;
        public bool LoadAudioData() { loadState = AudioDataLoadState.Loaded; return true; }
        public bool UnloadAudioData() { loadState = AudioDataLoadState.Unloaded; return true; }
        public bool GetData(float[] data, int offsetSamples) { return true; }
        public bool SetData(float[] data, int offsetSamples) { return true; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
        public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
        public static void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float panStereo { get; set; }
        public float spatialBlend { get; set; }
        public float reverbZoneMix { get; set; } = 1f;
        public float dopplerLevel { get; set; } = 1f;
        public float spread { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool bypassEffects { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public readonly List<AudioClip> __oneShots = new List<AudioClip>();
        bool __playing, __paused;
        float __start, __pausedAt;
        float Now { get { return Time.unscaledTime; } }
        float Length { get { return clip == null ? 0f : clip.length / Math.Max(Math.Abs(pitch), 1e-6f); } }
        public bool isPlaying
        {
            get
            {
                if (!__playing || __paused || !isActiveAndEnabled) return false;
                if (loop) return true;
                return Length <= 0f || Now - __start < Length;
            }
        }
        public float time { get { if (!__playing) return 0f; float e = ((__paused ? __pausedAt : Now) - __start) * pitch; return clip == null || clip.length <= 0 ? e : (loop ? e % clip.length : Math.Min(e, clip.length)); } set { __start = Now - value / Math.Max(Math.Abs(pitch), 1e-6f); } }
        public int timeSamples { get { return clip == null ? 0 : (int)(time * clip.frequency); } set { if (clip != null && clip.frequency > 0) time = (float)value / clip.frequency; } }
        internal override void __HostEnable() { if (playOnAwake && clip != null) Play(); }
        internal override void __HostDisable() { Stop(); }
        public void Play() { __playing = true; __paused = false; __start = Now; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { __playing = true; __paused = false; __start = Now + delay; }
        public void PlayScheduled(double time) { Play(); }
        public void PlayOneShot(AudioClip c) { if (c != null) __oneShots.Add(c); }
        public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) __oneShots.Add(c); }
        public void Stop() { __playing = false; __paused = false; }
        public void Pause() { if (__playing && !__paused) { __paused = true; __pausedAt = Now; } }
        public void UnPause() { if (__paused) { __start += Now - __pausedAt; __paused = false; } }
        public void SetScheduledEndTime(double time) { }
        public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
        public static readonly List<AudioClip> __clipsAtPoint = new List<AudioClip>();
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { if (c != null) __clipsAtPoint.Add(c); }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { if (c != null) __clipsAtPoint.Add(c); }
    }
}
