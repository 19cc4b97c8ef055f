// Stand-in for Unity's UnityEngine.Video (VideoPlayer, VideoClip) and UnityEngine.VFX: playback state follows game time, nothing is decoded or drawn (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length { get; set; } = 1.0;
        public uint width { get; set; } = 1920;
        public uint height { get; set; } = 1080;
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler loopPointReached;
        public event EventHandler prepareCompleted;
        public event EventHandler started;
        public event EventHandler seekCompleted;
        public VideoClip clip { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public bool isPrepared { get; private set; }
        bool __playing, __paused; double __time; float __last;
        public double length { get { return clip != null ? clip.length : 0.0; } }
        /// <summary>
        /// Playback advances only when time is read or on Pause, so loopPointReached fires then,
        /// not as the clip's end passes as in Unity.
        /// </summary>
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
        public double time { get { Advance(); return __time; } set { __time = value; __last = Time.time; var h = seekCompleted; if (h != null) h(this); } }
        internal override void __HostEnable() { if (playOnAwake) Play(); }
        internal override void __HostDisable() { Stop(); }
        /// <summary>
        /// Preparation finishes at once and prepareCompleted is raised inside the call, while Unity
        /// prepares asynchronously and raises it later.
        /// </summary>
        public void Prepare() { isPrepared = true; var h = prepareCompleted; if (h != null) h(this); }
        public void Play()
        {
            if (!isPrepared) Prepare();
            if (__paused) { __paused = false; __last = Time.time; return; }
            __playing = true; __last = Time.time; var h = started; if (h != null) h(this);
        }
        public void Pause() { Advance(); __paused = true; }
        public void Stop() { __playing = false; __paused = false; __time = 0; isPrepared = false; }
        // host helper: advance playback and raise loopPointReached when the clip's end is passed
    }
}

namespace UnityEngine.VFX
{
    public class VFXEventAttribute { }
}
