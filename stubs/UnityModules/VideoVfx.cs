// Stand-in for Unity's UnityEngine.Video (VideoPlayer, VideoClip) and UnityEngine.VFX (VisualEffect): playback state follows game time, nothing is decoded or drawn (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Video
{
    public enum VideoRenderMode { CameraFarPlane = 0, CameraNearPlane = 1, RenderTexture = 2, MaterialOverride = 3, APIOnly = 4 }
    public enum VideoSource { VideoClip = 0, Url = 1 }
    public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2, APIOnly = 3 }

    public class VideoClip : Object
    {
        public double length { get; set; } = 1.0;
        public ulong frameCount { get; set; } = 30;
        public double frameRate { get; set; } = 30.0;
        public uint width { get; set; } = 1920;
        public uint height { get; set; } = 1080;
        public string originalPath { get; set; } = "";
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);
        public event EventHandler loopPointReached;
        public event EventHandler prepareCompleted;
        public event EventHandler started;
        public event ErrorEventHandler errorReceived;
        public event FrameReadyEventHandler frameReady;
        public event EventHandler seekCompleted;
        public VideoClip clip { get; set; }
        public string url { get; set; } = "";
        public VideoSource source { get; set; }
        public VideoRenderMode renderMode { get; set; }
        public VideoAudioOutputMode audioOutputMode { get; set; }
        public Camera targetCamera { get; set; }
        public float targetCameraAlpha { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public bool waitForFirstFrame { get; set; } = true;
        public bool skipOnDrop { get; set; } = true;
        public bool sendFrameReadyEvents { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public bool isPrepared { get; private set; }
        public bool isPaused { get { return __paused; } }
        public bool canSetTime { get { return true; } }
        bool __playing, __paused; double __time; float __last;
        readonly Dictionary<ushort, float> volumes = new Dictionary<ushort, float>();
        readonly Dictionary<ushort, bool> mutes = new Dictionary<ushort, bool>();
        public double length { get { return clip != null ? clip.length : 0.0; } }
        public ulong frameCount { get { return clip != null ? clip.frameCount : 0; } }
        public float frameRate { get { return clip != null ? (float)clip.frameRate : 0f; } }
        public long frame { get { return (long)(time * frameRate); } set { if (frameRate > 0) time = value / frameRate; } }
        void Advance()
        {
            if (!__playing || __paused) return;
            float n = Time.time; __time += (n - __last) * playbackSpeed; __last = n;
            double len = length;
            if (len > 0 && __time >= len)
            {
                var h = loopPointReached; if (h != null) h(this);
                if (isLooping) __time %= len; else { __time = len; __playing = false; }
            }
        }
        public bool isPlaying { get { Advance(); return __playing && !__paused; } }
        public double time { get { Advance(); return __time; } set { __time = value; __last = Time.time; var h = seekCompleted; if (h != null) h(this); } }
        internal override void __HostEnable() { if (playOnAwake) Play(); }
        internal override void __HostDisable() { Stop(); }
        public void Prepare() { isPrepared = true; var h = prepareCompleted; if (h != null) h(this); }
        public void Play()
        {
            if (!isPrepared) Prepare();
            if (__paused) { __paused = false; __last = Time.time; return; }
            __playing = true; __last = Time.time; var h = started; if (h != null) h(this);
        }
        public void Pause() { Advance(); __paused = true; }
        public void Stop() { __playing = false; __paused = false; __time = 0; isPrepared = false; }
        public void StepForward() { if (frameRate > 0) __time += 1.0 / frameRate; }
        public void SetDirectAudioVolume(ushort track, float volume) { volumes[track] = volume; }
        public float GetDirectAudioVolume(ushort track) { float v; return volumes.TryGetValue(track, out v) ? v : 1f; }
        public void SetDirectAudioMute(ushort track, bool mute) { mutes[track] = mute; }
        public bool GetDirectAudioMute(ushort track) { bool v; return mutes.TryGetValue(track, out v) && v; }
        public void SetTargetAudioSource(ushort track, AudioSource source) { }
        // host helper: advance playback and raise loopPointReached when the clip's end is passed
        public void __Tick() { Advance(); }
    }
}

namespace UnityEngine.VFX
{
    public class VisualEffectAsset : Object { }

    public class VFXEventAttribute { }

    public class VisualEffect : Behaviour
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        readonly List<string> events = new List<string>();
        public VisualEffectAsset visualEffectAsset { get; set; }
        public bool pause { get; set; }
        public float playRate { get; set; } = 1f;
        public uint startSeed { get; set; }
        public bool resetSeedOnPlay { get; set; } = true;
        public string initialEventName { get; set; } = "OnPlay";
        public int aliveParticleCount { get { return __playing ? 1 : 0; } }
        public bool culled { get { return false; } }
        bool __playing;
        public IList<string> __sentEvents { get { return events; } }
        internal override void __HostEnable() { if (!string.IsNullOrEmpty(initialEventName)) { events.Add(initialEventName); __playing = true; } }
        public void Play() { events.Add("OnPlay"); __playing = true; }
        public void Play(VFXEventAttribute attr) { Play(); }
        public void Stop() { events.Add("OnStop"); __playing = false; }
        public void Stop(VFXEventAttribute attr) { Stop(); }
        public void Reinit() { __playing = false; }
        public void Simulate(float stepDeltaTime, uint stepCount = 1) { }
        public void SendEvent(string eventName) { events.Add(eventName); if (eventName == "OnPlay") __playing = true; else if (eventName == "OnStop") __playing = false; }
        public void SendEvent(string eventName, VFXEventAttribute attr) { SendEvent(eventName); }
        public void SendEvent(int eventNameID) { SendEvent(Shader.IdToName(eventNameID)); }
        public VFXEventAttribute CreateVFXEventAttribute() { return new VFXEventAttribute(); }
        public bool HasFloat(string n) { return props.TryGetValue(n, out object o) && o is float; }
        public bool HasInt(string n) { return props.TryGetValue(n, out object o) && o is int; }
        public bool HasBool(string n) { return props.TryGetValue(n, out object o) && o is bool; }
        public bool HasVector2(string n) { return props.TryGetValue(n, out object o) && o is Vector2; }
        public bool HasVector3(string n) { return props.TryGetValue(n, out object o) && o is Vector3; }
        public bool HasVector4(string n) { return props.TryGetValue(n, out object o) && o is Vector4; }
        public bool HasTexture(string n) { return props.TryGetValue(n, out object o) && o is Texture; }
        public bool HasGradient(string n) { return props.TryGetValue(n, out object o) && o is Gradient; }
        T Get<T>(string n) { object o; return props.TryGetValue(n, out o) && o is T t ? t : default(T); }
        public void SetFloat(string n, float v) { props[n] = v; }
        public void SetFloat(int id, float v) { props[Shader.IdToName(id)] = v; }
        public void SetInt(string n, int v) { props[n] = v; }
        public void SetInt(int id, int v) { props[Shader.IdToName(id)] = v; }
        public void SetUInt(string n, uint v) { props[n] = v; }
        public void SetBool(string n, bool v) { props[n] = v; }
        public void SetBool(int id, bool v) { props[Shader.IdToName(id)] = v; }
        public void SetVector2(string n, Vector2 v) { props[n] = v; }
        public void SetVector3(string n, Vector3 v) { props[n] = v; }
        public void SetVector3(int id, Vector3 v) { props[Shader.IdToName(id)] = v; }
        public void SetVector4(string n, Vector4 v) { props[n] = v; }
        public void SetTexture(string n, Texture v) { props[n] = v; }
        public void SetGradient(string n, Gradient v) { props[n] = v; }
        public void SetAnimationCurve(string n, AnimationCurve v) { props[n] = v; }
        public void SetMesh(string n, Mesh v) { props[n] = v; }
        public float GetFloat(string n) { return Get<float>(n); }
        public int GetInt(string n) { return Get<int>(n); }
        public uint GetUInt(string n) { return Get<uint>(n); }
        public bool GetBool(string n) { return Get<bool>(n); }
        public Vector2 GetVector2(string n) { return Get<Vector2>(n); }
        public Vector3 GetVector3(string n) { return Get<Vector3>(n); }
        public Vector4 GetVector4(string n) { return Get<Vector4>(n); }
        public Texture GetTexture(string n) { return Get<Texture>(n); }
        public Gradient GetGradient(string n) { return Get<Gradient>(n); }
        public AnimationCurve GetAnimationCurve(string n) { return Get<AnimationCurve>(n); }
        public void ResetOverride(string n) { props.Remove(n); }
    }
}
