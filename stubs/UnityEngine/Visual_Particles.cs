// Stand-in for Unity's ParticleSystem and its modules: settings are kept and whether it plays is tracked in game time, nothing is simulated (not Unity's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

    [Serializable]
    public struct MinMaxCurve
    {
        public ParticleSystemCurveMode mode;
        public float constant, constantMin, constantMax, curveMultiplier;
        public AnimationCurve curve, curveMin, curveMax;
        public MinMaxCurve(float constant) { mode = ParticleSystemCurveMode.Constant; this.constant = constant; constantMin = 0; constantMax = constant; curveMultiplier = 1; curve = curveMin = curveMax = null; }
        public MinMaxCurve(float min, float max) { mode = ParticleSystemCurveMode.TwoConstants; constant = max; constantMin = min; constantMax = max; curveMultiplier = 1; curve = curveMin = curveMax = null; }
        public MinMaxCurve(float multiplier, AnimationCurve curve) { mode = ParticleSystemCurveMode.Curve; constant = 0; constantMin = 0; constantMax = 0; curveMultiplier = multiplier; this.curve = curve; curveMin = null; curveMax = curve; }
        public static implicit operator MinMaxCurve(float v) { return new MinMaxCurve(v); }
    }

    public class ParticleSystem : Component
    {
        [Serializable]
        internal class Settings
        {
            public float duration = 5f, simulationSpeed = 1f, startDelay, startLifetime = 5f;
            public MinMaxCurve startRotationC = 0f;
            public bool loop = true, playOnAwake = true, useUnscaledTime;
            public float angle = 25f;
        }
        internal Settings __settings = new Settings();
        internal bool __playing, __paused;
        internal float __startTime, __pausedAt;
        internal int __emitted;

        float Now { get { return __settings.useUnscaledTime ? Time.unscaledTime : Time.time; } }
        float Elapsed { get { return ((__paused ? __pausedAt : Now) - __startTime) * __settings.simulationSpeed; } }
        bool Alive
        {
            get
            {
                if (!__playing) return false;
                if (gameObject != null && !gameObject.activeInHierarchy) return false;
                return __settings.loop || Elapsed < __settings.startDelay + __settings.duration + __settings.startLifetime;
            }
        }
        internal override void __HostEnable() { if (__settings.playOnAwake) PlaySelf(); }
        internal override void __HostDisable() { __playing = false; __paused = false; __emitted = 0; }
        public bool isPlaying { get { return Alive && !__paused; } }
        public float time { get { float e = Alive ? Elapsed : 0f; return __settings.loop && __settings.duration > 0 ? e % __settings.duration : Math.Min(e, __settings.duration); } set { __startTime = Now - value / Math.Max(__settings.simulationSpeed, 1e-6f); } }

        IEnumerable<ParticleSystem> Children()
        {
            if (gameObject == null) yield break;
            foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (!ReferenceEquals(p, this)) yield return p;
        }
        void Each(bool withChildren, Action<ParticleSystem> a) { a(this); if (withChildren) foreach (var c in Children()) a(c); }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { Each(withChildren, p => p.PlaySelf()); }
        void PlaySelf()
        {
            if (__paused) { __startTime += Now - __pausedAt; __paused = false; __playing = true; return; }
            if (__playing && Alive) return;
            __playing = true; __startTime = Now; __emitted = 0;
        }
        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        /// <summary>
        /// stopBehavior is ignored: both values only reset the play state, whereas in Unity
        /// StopEmitting lets live particles finish and StopEmittingAndClear removes them at once.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { Each(withChildren, p => { p.__playing = false; p.__paused = false; p.__emitted = 0; }); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { Each(withChildren, p => { if (p.Alive && !p.__paused) { p.__paused = true; p.__pausedAt = p.Now; } }); }

        // obsolete-style direct accessors Unity still exposes

        public MainModule main { get { return new MainModule(this); } }

        public struct MainModule
        {
            readonly ParticleSystem p; internal MainModule(ParticleSystem p) { this.p = p; }
            Settings s { get { return p.__settings; } }
            public MinMaxCurve startRotation { get { return s.startRotationC; } set { s.startRotationC = value; } }
        }

    }

}
