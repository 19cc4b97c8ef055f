// Stand-in for Unity's UnityEngine.Playables (PlayableDirector and assets): the director's state and time follow game time, nothing is animated (not Unity's code).
using System;
using UnityEngine;

namespace UnityEngine.Playables
{
    public enum PlayState { Paused = 0, Playing = 1, Delayed = 2 }
    public enum DirectorWrapMode { Hold = 0, Loop = 1, None = 2 }
    public enum DirectorUpdateMode { DSPClock = 0, GameTime = 1, UnscaledGameTime = 2, Manual = 3 }

    public interface IPlayableAsset { }

    public abstract class PlayableAsset : ScriptableObject, IPlayableAsset
    {
        public virtual double duration { get { return __duration; } }
        public double __duration = 1.0;
    }

    public class PlayableDirector : Behaviour
    {
        public event Action<PlayableDirector> played;
        public event Action<PlayableDirector> paused;
        public event Action<PlayableDirector> stopped;
        public PlayableAsset playableAsset { get; set; }
        public bool playOnAwake { get; set; } = true;
        public DirectorWrapMode extrapolationMode { get; set; } = DirectorWrapMode.None;
        public DirectorUpdateMode timeUpdateMode { get; set; } = DirectorUpdateMode.GameTime;
        public double initialTime { get; set; }
        double __duration = -1;
        public double duration { get { return __duration >= 0 ? __duration : playableAsset != null ? playableAsset.duration : 0.0; } set { __duration = value; } }
        bool __playing, __pausedState;
        double __time, __lastNow;
        /// <summary>
        /// DSPClock reads unscaled game time here, whereas Unity drives it from the audio DSP
        /// clock.
        /// </summary>
        double Now { get { return timeUpdateMode == DirectorUpdateMode.UnscaledGameTime || timeUpdateMode == DirectorUpdateMode.DSPClock ? Time.unscaledTime : Time.time; } }
        void Advance()
        {
            if (!__playing || __pausedState || timeUpdateMode == DirectorUpdateMode.Manual) return;
            double n = Now; __time += n - __lastNow; __lastNow = n;
            double d = duration;
            if (__time >= d)
            {
                if (extrapolationMode == DirectorWrapMode.Loop && d > 0) __time %= d;
                else if (extrapolationMode == DirectorWrapMode.Hold) __time = d;
                else { __time = 0; __playing = false; var h = stopped; if (h != null) h(this); }
            }
        }
        /// <summary>
        /// The director advances only when state or time is read, so stopped fires on such a read,
        /// not when the duration runs out as in Unity.
        /// </summary>
        public PlayState state { get { Advance(); return __playing && !__pausedState ? PlayState.Playing : PlayState.Paused; } }
        public double time { get { Advance(); return __time; } set { __time = value; __lastNow = Now; } }
        internal override void __HostEnable() { if (playOnAwake) Play(); }
        internal override void __HostDisable() { if (__playing) Stop(); }
        public void Play() { __time = __playing ? __time : initialTime; __playing = true; __pausedState = false; __lastNow = Now; var h = played; if (h != null) h(this); }
        public void Pause() { Advance(); __pausedState = true; var h = paused; if (h != null) h(this); }
        public void Stop() { bool was = __playing; __playing = false; __pausedState = false; __time = 0; var h = stopped; if (was && h != null) h(this); }
        // host helper: advance the director and raise stopped when its duration has run out
    }
}
