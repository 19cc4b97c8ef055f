// Stand-in for Unity's ParticleSystem and its modules: settings are kept and whether it plays is tracked in game time, nothing is simulated (not Unity's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }
    public enum ParticleSystemGradientMode { Color = 0, Gradient = 1, TwoColors = 2, TwoGradients = 3, RandomColor = 4 }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemScalingMode { Hierarchy = 0, Local = 1, Shape = 2 }
    public enum ParticleSystemStopAction { None = 0, Disable = 1, Destroy = 2, Callback = 3 }
    public enum ParticleSystemShapeType { Sphere = 0, Hemisphere = 2, Cone = 4, Box = 5, Circle = 10, Edge = 12, Rectangle = 18, Sprite = 20 }

    [Serializable]
    public struct MinMaxCurve
    {
        public ParticleSystemCurveMode mode;
        public float constant, constantMin, constantMax, curveMultiplier;
        public AnimationCurve curve, curveMin, curveMax;
        public MinMaxCurve(float constant) { mode = ParticleSystemCurveMode.Constant; this.constant = constant; constantMin = 0; constantMax = constant; curveMultiplier = 1; curve = curveMin = curveMax = null; }
        public MinMaxCurve(float min, float max) { mode = ParticleSystemCurveMode.TwoConstants; constant = max; constantMin = min; constantMax = max; curveMultiplier = 1; curve = curveMin = curveMax = null; }
        public MinMaxCurve(float multiplier, AnimationCurve curve) { mode = ParticleSystemCurveMode.Curve; constant = 0; constantMin = 0; constantMax = 0; curveMultiplier = multiplier; this.curve = curve; curveMin = null; curveMax = curve; }
        public float Evaluate(float time) { return Evaluate(time, 1f); }
        public float Evaluate(float time, float lerpFactor)
        {
            switch (mode)
            {
                case ParticleSystemCurveMode.TwoConstants: return Mathf.Lerp(constantMin, constantMax, lerpFactor);
                case ParticleSystemCurveMode.Curve: return curve == null ? 0f : curve.Evaluate(time) * curveMultiplier;
                case ParticleSystemCurveMode.TwoCurves: return Mathf.Lerp(curveMin == null ? 0 : curveMin.Evaluate(time), curveMax == null ? 0 : curveMax.Evaluate(time), lerpFactor) * curveMultiplier;
                default: return constant;
            }
        }
        public static implicit operator MinMaxCurve(float v) { return new MinMaxCurve(v); }
    }

    [Serializable]
    public struct MinMaxGradient
    {
        public ParticleSystemGradientMode mode;
        public Color color, colorMin, colorMax;
        public Gradient gradient, gradientMin, gradientMax;
        public MinMaxGradient(Color color) { mode = ParticleSystemGradientMode.Color; this.color = color; colorMin = color; colorMax = color; gradient = gradientMin = gradientMax = null; }
        public MinMaxGradient(Color min, Color max) { mode = ParticleSystemGradientMode.TwoColors; color = max; colorMin = min; colorMax = max; gradient = gradientMin = gradientMax = null; }
        public MinMaxGradient(Gradient g) { mode = ParticleSystemGradientMode.Gradient; color = Color.white; colorMin = colorMax = Color.white; gradient = g; gradientMin = null; gradientMax = g; }
        public Color Evaluate(float time) { return mode == ParticleSystemGradientMode.Gradient && gradient != null ? gradient.Evaluate(time) : color; }
        public Color Evaluate(float time, float lerpFactor) { return mode == ParticleSystemGradientMode.TwoColors ? Color.Lerp(colorMin, colorMax, lerpFactor) : Evaluate(time); }
        public static implicit operator MinMaxGradient(Color c) { return new MinMaxGradient(c); }
        public static implicit operator MinMaxGradient(Gradient g) { return new MinMaxGradient(g); }
    }

    public class ParticleSystem : Component
    {
        public struct Burst
        {
            public float time; public MinMaxCurve count; public int cycleCount; public float repeatInterval, probability;
            public Burst(float time, short count) { this.time = time; this.count = count; cycleCount = 1; repeatInterval = 0.01f; probability = 1; }
            public Burst(float time, MinMaxCurve count) { this.time = time; this.count = count; cycleCount = 1; repeatInterval = 0.01f; probability = 1; }
        }

        [Serializable]
        internal class Settings
        {
            public float duration = 5f, simulationSpeed = 1f, startDelay, gravityModifier, startRotation, startSpeed = 5f, startSize = 1f, startLifetime = 5f;
            public MinMaxCurve startSizeC = 1f, startLifetimeC = 5f, startSpeedC = 5f, startRotationC = 0f, startDelayC = 0f, gravityC = 0f, rateOverTime = 10f, rateOverDistance = 0f;
            public MinMaxGradient startColor = Color.white;
            public bool loop = true, playOnAwake = true, prewarm, useUnscaledTime, emissionEnabled = true, shapeEnabled = true;
            public int maxParticles = 1000;
            public ParticleSystemSimulationSpace simulationSpace;
            public ParticleSystemScalingMode scalingMode = ParticleSystemScalingMode.Local;
            public ParticleSystemStopAction stopAction;
            public ParticleSystemShapeType shapeType = ParticleSystemShapeType.Cone;
            public float radius = 1f, angle = 25f, arc = 360f, radiusThickness = 1f;
            public Vector3 shapePosition, shapeRotation, shapeScale = Vector3.one;
            public Sprite shapeSprite;
            public List<Burst> bursts = new List<Burst>();
            public Transform customSpace; public bool size3D; public SpriteRenderer shapeSpriteRenderer;
        }
        internal Settings __s = new Settings();
        internal bool __playing, __paused;
        internal float __startTime, __pausedAt;
        internal int __emitted;

        float Now { get { return __s.useUnscaledTime ? Time.unscaledTime : Time.time; } }
        float Elapsed { get { return ((__paused ? __pausedAt : Now) - __startTime) * __s.simulationSpeed; } }
        bool Alive
        {
            get
            {
                if (!__playing) return false;
                if (gameObject != null && !gameObject.activeInHierarchy) return false;
                return __s.loop || Elapsed < __s.startDelay + __s.duration + __s.startLifetime;
            }
        }
        internal override void __HostEnable() { if (__s.playOnAwake) PlaySelf(); }
        internal override void __HostDisable() { __playing = false; __paused = false; __emitted = 0; }
        public bool isPlaying { get { return Alive && !__paused; } }
        public bool isEmitting { get { return isPlaying && (__s.loop || Elapsed < __s.startDelay + __s.duration); } }
        public bool isStopped { get { return !Alive && !__paused; } }
        public bool isPaused { get { return __paused; } }
        public float time { get { float e = Alive ? Elapsed : 0f; return __s.loop && __s.duration > 0 ? e % __s.duration : Math.Min(e, __s.duration); } set { __startTime = Now - value / Math.Max(__s.simulationSpeed, 1e-6f); } }
        public int particleCount { get { return Alive ? Math.Min(__s.maxParticles, __emitted + (isEmitting ? Math.Max(1, (int)__s.rateOverTime.Evaluate(0)) : 0)) : 0; } }
        public uint randomSeed { get; set; }
        public bool useAutoRandomSeed { get; set; } = true;
        public bool IsAlive() { return Alive; }
        public bool IsAlive(bool withChildren) { if (Alive) return true; if (withChildren) foreach (var c in Children()) if (c.Alive) return true; return false; }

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
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { Each(withChildren, p => { p.__playing = false; p.__paused = false; p.__emitted = 0; }); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { Each(withChildren, p => { if (p.Alive && !p.__paused) { p.__paused = true; p.__pausedAt = p.Now; } }); }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { Each(withChildren, p => p.__emitted = 0); }
        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
        public void Simulate(float t, bool withChildren, bool restart) { Simulate(t, withChildren, restart, true); }
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
        {
            Each(withChildren, p => { p.__playing = true; p.__paused = true; if (restart) p.__startTime = p.Now; p.__pausedAt = p.Now; p.__startTime -= t / Math.Max(p.__s.simulationSpeed, 1e-6f); });
        }
        public void Emit(int count) { if (!__playing) { __playing = true; __startTime = Now; } __emitted += count; }

        // obsolete-style direct accessors Unity still exposes
        public Color startColor { get { return __s.startColor.color; } set { __s.startColor = value; } }
        public float startSize { get { return __s.startSizeC.constant; } set { __s.startSizeC = value; } }
        public float startLifetime { get { return __s.startLifetimeC.constant; } set { __s.startLifetimeC = value; __s.startLifetime = value; } }
        public float startSpeed { get { return __s.startSpeedC.constant; } set { __s.startSpeedC = value; } }
        public float startRotation { get { return __s.startRotationC.constant; } set { __s.startRotationC = value; } }
        public float duration { get { return __s.duration; } }
        public bool loop { get { return __s.loop; } set { __s.loop = value; } }
        public float playbackSpeed { get { return __s.simulationSpeed; } set { __s.simulationSpeed = value; } }

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public ShapeModule shape { get { return new ShapeModule(this); } }

        public struct MainModule
        {
            readonly ParticleSystem p; internal MainModule(ParticleSystem p) { this.p = p; }
            Settings s { get { return p.__s; } }
            public float duration { get { return s.duration; } set { s.duration = value; } }
            public bool loop { get { return s.loop; } set { s.loop = value; } }
            public bool prewarm { get { return s.prewarm; } set { s.prewarm = value; } }
            public bool playOnAwake { get { return s.playOnAwake; } set { s.playOnAwake = value; } }
            public float simulationSpeed { get { return s.simulationSpeed; } set { s.simulationSpeed = value; } }
            public bool useUnscaledTime { get { return s.useUnscaledTime; } set { s.useUnscaledTime = value; } }
            public MinMaxCurve startDelay { get { return s.startDelayC; } set { s.startDelayC = value; s.startDelay = value.Evaluate(0); } }
            public float startDelayMultiplier { get { return s.startDelay; } set { s.startDelay = value; s.startDelayC = value; } }
            public MinMaxCurve startLifetime { get { return s.startLifetimeC; } set { s.startLifetimeC = value; s.startLifetime = value.mode == ParticleSystemCurveMode.TwoConstants ? value.constantMax : value.Evaluate(0); } }
            public float startLifetimeMultiplier { get { return s.startLifetime; } set { s.startLifetime = value; s.startLifetimeC = value; } }
            public MinMaxCurve startSpeed { get { return s.startSpeedC; } set { s.startSpeedC = value; } }
            public float startSpeedMultiplier { get { return s.startSpeedC.Evaluate(0); } set { s.startSpeedC = value; } }
            public MinMaxCurve startSize { get { return s.startSizeC; } set { s.startSizeC = value; } }
            public float startSizeMultiplier { get { return s.startSizeC.Evaluate(0); } set { s.startSizeC = value; } }
            public MinMaxCurve startSizeX { get { return s.startSizeC; } set { s.startSizeC = value; } }
            public MinMaxCurve startSizeY { get { return s.startSizeC; } set { s.startSizeC = value; } }
            public bool startSize3D { get { return s.size3D; } set { s.size3D = value; } }
            public MinMaxCurve startRotation { get { return s.startRotationC; } set { s.startRotationC = value; } }
            public float startRotationMultiplier { get { return s.startRotationC.Evaluate(0); } set { s.startRotationC = value; } }
            public MinMaxCurve startRotationZ { get { return s.startRotationC; } set { s.startRotationC = value; } }
            public MinMaxGradient startColor { get { return s.startColor; } set { s.startColor = value; } }
            public MinMaxCurve gravityModifier { get { return s.gravityC; } set { s.gravityC = value; } }
            public float gravityModifierMultiplier { get { return s.gravityC.Evaluate(0); } set { s.gravityC = value; } }
            public int maxParticles { get { return s.maxParticles; } set { s.maxParticles = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return s.simulationSpace; } set { s.simulationSpace = value; } }
            public Transform customSimulationSpace { get { return s.customSpace; } set { s.customSpace = value; } }
            public ParticleSystemScalingMode scalingMode { get { return s.scalingMode; } set { s.scalingMode = value; } }
            public ParticleSystemStopAction stopAction { get { return s.stopAction; } set { s.stopAction = value; } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem p; internal EmissionModule(ParticleSystem p) { this.p = p; }
            public bool enabled { get { return p.__s.emissionEnabled; } set { p.__s.emissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return p.__s.rateOverTime; } set { p.__s.rateOverTime = value; } }
            public float rateOverTimeMultiplier { get { return p.__s.rateOverTime.Evaluate(0); } set { p.__s.rateOverTime = value; } }
            public MinMaxCurve rateOverDistance { get { return p.__s.rateOverDistance; } set { p.__s.rateOverDistance = value; } }
            public float rateOverDistanceMultiplier { get { return p.__s.rateOverDistance.Evaluate(0); } set { p.__s.rateOverDistance = value; } }
            public int burstCount { get { return p.__s.bursts.Count; } set { while (p.__s.bursts.Count > value) p.__s.bursts.RemoveAt(p.__s.bursts.Count - 1); while (p.__s.bursts.Count < value) p.__s.bursts.Add(new Burst(0, 30)); } }
            public void SetBursts(Burst[] bursts) { p.__s.bursts = new List<Burst>(bursts ?? new Burst[0]); }
            public int GetBursts(Burst[] bursts) { int n = Math.Min(bursts.Length, p.__s.bursts.Count); for (int i = 0; i < n; i++) bursts[i] = p.__s.bursts[i]; return n; }
            public Burst GetBurst(int i) { return p.__s.bursts[i]; }
            public void SetBurst(int i, Burst b) { p.__s.bursts[i] = b; }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem p; internal ShapeModule(ParticleSystem p) { this.p = p; }
            public bool enabled { get { return p.__s.shapeEnabled; } set { p.__s.shapeEnabled = value; } }
            public ParticleSystemShapeType shapeType { get { return p.__s.shapeType; } set { p.__s.shapeType = value; } }
            public float radius { get { return p.__s.radius; } set { p.__s.radius = value; } }
            public float radiusThickness { get { return p.__s.radiusThickness; } set { p.__s.radiusThickness = value; } }
            public float angle { get { return p.__s.angle; } set { p.__s.angle = value; } }
            public float arc { get { return p.__s.arc; } set { p.__s.arc = value; } }
            public Vector3 position { get { return p.__s.shapePosition; } set { p.__s.shapePosition = value; } }
            public Vector3 rotation { get { return p.__s.shapeRotation; } set { p.__s.shapeRotation = value; } }
            public Vector3 scale { get { return p.__s.shapeScale; } set { p.__s.shapeScale = value; } }
            public Sprite sprite { get { return p.__s.shapeSprite; } set { p.__s.shapeSprite = value; } }
            public SpriteRenderer spriteRenderer { get { return p.__s.shapeSpriteRenderer; } set { p.__s.shapeSpriteRenderer = value; } }
        }

    }

}
