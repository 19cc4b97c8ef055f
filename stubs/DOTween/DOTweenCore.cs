// Replacement for DOTween's tween engine (tweens, sequences, eases, loops, callbacks), written from the game's calls (not the vendor's code).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash, INTERNAL_Zero, INTERNAL_Custom }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum UpdateType { Normal, Late, Fixed, Manual }
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8, W = 16 }

    public abstract class Tween
    {
        public float timeScale = 1f;
        public object id;
        public object target;
        public TweenCallback onPlay, onPause, onUpdate, onStepComplete, onComplete, onKill, onStart;
        public bool active = true;
        internal float delay, duration, elapsedDelay, position, sequencedPosition;
        internal int loops = 1, completedLoops;
        internal LoopType loopType;
        internal Ease easeType = DOTween.defaultEaseType;
        internal AnimationCurve easeCurve;
        internal float easeOvershoot = 1.70158f, easePeriod;
        internal bool isRelative, autoKill = DOTween.defaultAutoKill, isPlaying = true, isComplete, startupDone, playedOnce;
        internal UpdateType updateType = UpdateType.Normal;
        internal bool isIndependentUpdate;
        internal Sequence sequenceParent;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }
        internal float NestedLength { get { return delay + duration * Math.Max(1, loops); } }

        internal abstract bool Startup();
        internal abstract void ApplyAt(int loopIndex, float pos, bool firstInLoop);

        internal static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { Debug.LogWarning("DOTween: an error inside a tween callback was taken care of: " + e); }
        }

        internal void TopUpdate(float dt)
        {
            if (!active || !isPlaying || sequenceParent != null) return;
            var uo = target as UnityEngine.Object;
            // A tween whose target is a destroyed Unity object is killed before it moves; DOTween
            // has no such target check by default and, in safe mode, stops a tween only when
            // applying it throws.
            if (!ReferenceEquals(uo, null) && uo == null) { DoKill(false); return; }
            dt *= timeScale * DOTween.timeScale;
            if (elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay; elapsedDelay = delay;
            }
            Goto(completedLoops * duration + position + dt, true);
        }

        internal void Goto(float t, bool canKill)
        {
            if (!active) return;
            if (!startupDone)
            {
                startupDone = true;
                if (!SafeStartup()) { DoKill(false); return; }
            }
            if (!playedOnce) { playedOnce = true; Fire(onStart); Fire(onPlay); if (!active) return; }
            if (t < 0) t = 0;
            bool completing = loops >= 0 && t >= FullDuration;
            int newLoops; float newPos;
            if (completing) { newLoops = loops; newPos = duration; }
            else if (duration <= 0) { newLoops = 0; newPos = 0; }
            else { newLoops = (int)(t / duration); newPos = t - newLoops * duration; if (loops >= 0 && newLoops >= loops) { newLoops = loops - 1; newPos = duration; } }
            int prevLoops = completedLoops;
            int loopIdx = completing ? Math.Max(0, loops - 1) : newLoops;
            if (loopIdx > prevLoops) SafeApply(prevLoops, duration, false);
            completedLoops = newLoops; position = newPos;
            if (!completing && isComplete) isComplete = false;
            SafeApply(loopIdx, completing ? duration : newPos, loopIdx != prevLoops);
            if (!active) return;
            Fire(onUpdate);
            for (int i = prevLoops; i < newLoops && active; i++) Fire(onStepComplete);
            if (completing && !isComplete && active)
            {
                isComplete = true;
                if (sequenceParent == null) isPlaying = false;
                Fire(onComplete);
                if (canKill && autoKill && sequenceParent == null && active) DoKill(false);
            }
        }

        bool SafeStartup()
        {
            try { return Startup(); }
            catch (Exception e) { Debug.LogWarning("DOTween: target missing, tween killed: " + e.Message); return false; }
        }

        void SafeApply(int loopIdx, float pos, bool firstInLoop)
        {
            try { ApplyAt(loopIdx, pos, firstInLoop); }
            catch (Exception e) { Debug.LogWarning("DOTween: target missing, tween killed: " + e.Message); DoKill(false); }
        }

        internal float EasedRatio(float linear)
        {
            if (easeType == Ease.INTERNAL_Custom && easeCurve != null) return easeCurve.Evaluate(linear);
            return EaseManager.Evaluate(easeType, linear, easeOvershoot, easePeriod);
        }

        internal void DoKill(bool complete)
        {
            if (!active) return;
            if (complete) DoComplete();
            if (!active) return;
            active = false; isPlaying = false;
            Fire(onKill);
            var s = this as Sequence;
            if (s != null) foreach (var c in s.children) c.DoKill(false);
        }

        internal void DoComplete()
        {
            if (!active || loops < 0 || isComplete) return;
            elapsedDelay = delay;
            Goto(FullDuration, false);
            if (active && autoKill && sequenceParent == null) DoKill(false);
        }
    }

    public abstract class Tweener : Tween
    {
        internal abstract void ApplyRatio(float ratio, int loopIndex);

        internal override void ApplyAt(int loopIndex, float pos, bool firstInLoop)
        {
            float linear = duration > 0 ? pos / duration : 1f;
            if (loopType == LoopType.Yoyo && (loopIndex & 1) == 1) linear = 1f - linear;
            ApplyRatio(EasedRatio(linear), loopType == LoopType.Incremental ? loopIndex : 0);
        }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> children = new List<Tween>();
        internal readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
        internal float lastInsertTime, lastSp = -1f;
        int lastLoop = -1;

        internal Sequence() { easeType = Ease.Linear; }

        internal override bool Startup() { return true; }

        internal Sequence Add(Tween t, float at)
        {
            if (t == null || !t.active || t.sequenceParent != null || t == this) return this;
            t.sequenceParent = this; t.isPlaying = true; t.autoKill = false;
            t.sequencedPosition = at; lastInsertTime = at;
            children.Add(t);
            duration = Math.Max(duration, at + t.NestedLength);
            return this;
        }

        internal override void ApplyAt(int loopIndex, float pos, bool firstInLoop)
        {
            float sp = pos;
            if (loopType == LoopType.Yoyo && (loopIndex & 1) == 1) sp = duration - sp;
            if (duration > 0 && easeType != Ease.Linear) sp = EasedRatio(sp / duration) * duration;
            float prev = lastSp;
            if (loopIndex != lastLoop) { prev = loopType == LoopType.Yoyo && (loopIndex & 1) == 1 ? duration + 1f : -1f; lastLoop = loopIndex; }
            lastSp = sp;
            bool forward = sp >= prev;
            if (forward) for (int i = 0; i < children.Count && active; i++) ApplyChild(children[i], sp);
            else for (int i = children.Count - 1; i >= 0 && active; i--) ApplyChild(children[i], sp);
            float lo = Math.Min(prev, sp), hi = Math.Max(prev, sp);
            bool yoyoBack = loopType == LoopType.Yoyo && (loopIndex & 1) == 1;
            if (forward || yoyoBack)
            for (int i = 0; i < callbacks.Count && active; i++)
            {
                float ct = callbacks[i].Key;
                bool hit = forward ? (ct > lo && ct <= hi) : (ct >= lo && ct < hi);
                if (hit) Fire(callbacks[i].Value);
            }
        }

        static void ApplyChild(Tween c, float sp)
        {
            if (!c.active) return;
            float local = sp - c.sequencedPosition - c.delay;
            if (local < 0) { if (c.startupDone && (c.completedLoops > 0 || c.position > 0)) c.Goto(0, false); return; }
            c.Goto(Math.Min(local, c.duration * Math.Max(1, c.loops)), false);
        }
    }

    public static class EaseManager
    {
        const float PI = (float)Math.PI, HalfPI = (float)(Math.PI / 2);

        public static float Evaluate(Ease ease, float t, float overshoot, float period)
        {
            if (t <= 0f) return ease == Ease.INTERNAL_Zero ? 1f : 0f;
            if (t >= 1f) return 1f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * HalfPI);
                case Ease.OutSine: return (float)Math.Sin(t * HalfPI);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: { float u = 1f - t; return 1f - u * u * u; }
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: { float u = 1f - t; return 1f - u * u * u * u; }
                case Ease.InOutQuart: { if (t < 0.5f) return 8f * t * t * t * t; float u = 1f - t; return 1f - 8f * u * u * u * u; }
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: { float u = 1f - t; return 1f - u * u * u * u * u; }
                case Ease.InOutQuint: { if (t < 0.5f) return 16f * t * t * t * t * t; float u = 1f - t; return 1f - 16f * u * u * u * u * u; }
                case Ease.InExpo: return (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo: return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1f - 0.5f * (float)Math.Pow(2, -20 * t + 10);
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1 - t * t);
                case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc: return t < 0.5f ? 0.5f * (1f - (float)Math.Sqrt(1 - 4 * t * t)) : 0.5f * ((float)Math.Sqrt(1 - (2 * t - 2) * (2 * t - 2)) + 1f);
                case Ease.InBack: return t * t * ((overshoot + 1f) * t - overshoot);
                case Ease.OutBack: { float u = t - 1f; return u * u * ((overshoot + 1f) * u + overshoot) + 1f; }
                case Ease.InOutBack:
                    {
                        float s = overshoot * 1.525f;
                        if (t < 0.5f) { float a = 2f * t; return 0.5f * a * a * ((s + 1f) * a - s); }
                        float b = 2f * t - 2f; return 0.5f * (b * b * ((s + 1f) * b + s) + 2f);
                    }
                case Ease.InElastic: return 1f - Elastic(1f - t, period);
                case Ease.OutElastic: return Elastic(t, period);
                case Ease.InOutElastic: return t < 0.5f ? 0.5f * (1f - Elastic(1f - 2f * t, period)) : 0.5f + 0.5f * Elastic(2f * t - 1f, period);
                case Ease.InBounce: return 1f - Bounce(1f - t);
                case Ease.OutBounce: return Bounce(t);
                case Ease.InOutBounce: return t < 0.5f ? 0.5f * (1f - Bounce(1f - 2f * t)) : 0.5f + 0.5f * Bounce(2f * t - 1f);
                case Ease.INTERNAL_Zero: return 1f;
                // Flash, InFlash, OutFlash and InOutFlash fall through to an OutQuad curve here;
                // DOTween gives these eases their own flashing curves.
                default: return t * (2f - t);
            }
        }

        static float Elastic(float t, float period)
        {
            float p = period <= 0 ? 0.3f : period;
            return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - p / 4f) * (2 * Math.PI) / p) + 1);
        }

        static float Bounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1f / d) return n * t * t;
            if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d; return n * t * t + 0.984375f;
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        /// <summary>
        /// Only Normal, Late and Fixed passes run, so a tween with UpdateType.Manual never
        /// advances; DOTween moves such tweens through DOTween.ManualUpdate.
        /// </summary>
        void Update() { TweenManager.Update(UpdateType.Normal, Time.deltaTime, Time.unscaledDeltaTime); }
        void LateUpdate() { TweenManager.Update(UpdateType.Late, Time.deltaTime, Time.unscaledDeltaTime); }
        void FixedUpdate() { TweenManager.Update(UpdateType.Fixed, Time.fixedDeltaTime, Time.fixedUnscaledDeltaTime); }
        void OnDestroy() { if (ReferenceEquals(DOTween.instance, this)) { DOTween.instance = null; TweenManager.Clear(); } }
    }

    internal static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static T Register<T>(T t) where T : Tween
        {
            DOTween.EnsureRunner();
            tweens.Add(t);
            return t;
        }

        internal static void Update(UpdateType type, float dt, float unscaledDt)
        {
            var snapshot = tweens.ToArray();
            foreach (var t in snapshot)
                if (t.updateType == type) t.TopUpdate(t.isIndependentUpdate ? unscaledDt : dt);
            tweens.RemoveAll(t => !t.active || t.sequenceParent != null);
        }

        internal static List<Tween> Alive()
        {
            var l = new List<Tween>();
            foreach (var t in tweens) if (t.active && t.sequenceParent == null) l.Add(t);
            return l;
        }

        internal static int Filter(object idOrTarget, Action<Tween> act)
        {
            int n = 0;
            foreach (var t in Alive())
                if (idOrTarget == null || Equals(t.target, idOrTarget) || Equals(t.id, idOrTarget)) { act(t); n++; }
            return n;
        }

        internal static void Clear()
        {
            foreach (var t in tweens) { t.active = false; t.isPlaying = false; }
            tweens.Clear();
        }
    }

    public class DOTween
    {
        public static float timeScale = 1f;
        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;
        internal static DOTweenComponent instance;

        internal static void EnsureRunner()
        {
            if (instance != null) return;
            var go = new GameObject("[DOTween]");
            go.hideFlags = HideFlags.HideInHierarchy;
            UnityEngine.Object.DontDestroyOnLoad(go);
            instance = go.AddComponent<DOTweenComponent>();
        }

        /// <summary>
        /// Only the one shared list's capacity is set, capped at 4096 for both counts together;
        /// DOTween sizes separate tweener and sequence pools.
        /// </summary>
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) { TweenManager.tweens.Capacity = Math.Max(TweenManager.tweens.Count, Math.Min(tweenersCapacity + sequencesCapacity, 4096)); }

        static TweenerCore<T, T, TO> Make<T, TO>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> sub, Func<T, T, T> add) where TO : struct
        {
            var t = new TweenerCore<T, T, TO>();
            t.getter = getter; t.setter = setter; t.endValue = endValue; t.duration = Math.Max(0f, duration);
            t.lerp = lerp; t.sub = sub; t.add = add;
            return TweenManager.Register(t);
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        { return Make<float, FloatOptions>(getter, setter, endValue, duration, (s, c, r) => s + c * r, (a, b) => a - b, (a, b) => a + b); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        { return Make<Vector3, VectorOptions>(getter, setter, endValue, duration, (s, c, r) => s + c * r, (a, b) => a - b, (a, b) => a + b); }
        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        { return Make<Color, ColorOptions>(getter, setter, endValue, duration, (s, c, r) => new Color(s.r + c.r * r, s.g + c.g * r, s.b + c.b * r, s.a + c.a * r), (a, b) => new Color(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a), (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a)); }
        public static TweenerCore<Color, Color, ColorOptions> ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            var t = To(getter, setter, new Color(0, 0, 0, endValue), duration);
            t.plugOptions.alphaOnly = true;
            // The start rgb is written back every frame with the moving alpha, so rgb changed
            // elsewhere during the tween is overwritten; DOTween's alpha-only colour tween reads
            // the current colour and changes only its alpha.
            t.startupHook = () => { var s = t.startValue; t.endValue = new Color(s.r, s.g, s.b, t.endValue.a); };
            return t;
        }

        public static Sequence Sequence() { return TweenManager.Register(new Sequence()); }

        public static int Kill(object targetOrId, bool complete = false) { return TweenManager.Filter(targetOrId, t => t.DoKill(complete)); }
        public static int KillAll(bool complete = false) { return TweenManager.Filter(null, t => t.DoKill(complete)); }
        /// <summary>
        /// The flag is set without firing onPause, and every matching tween is counted whether or
        /// not it was playing; DOTween fires onPause and counts only tweens it actually paused.
        /// </summary>
        public static int Pause(object targetOrId) { return TweenManager.Filter(targetOrId, t => t.isPlaying = false); }
        /// <summary>
        /// destroy is ignored: tweens are killed and the list emptied, but the runner object stays;
        /// DOTween also destroys that object and resets its settings when destroy is true.
        /// </summary>
        public static void Clear(bool destroy = false) { TweenManager.Clear(); }
        /// <summary>
        /// Does nothing, as there is no tween pool here; DOTween empties its pool of recycled
        /// tweens.
        /// </summary>
        public static void ClearCachedTweens() { }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public T2 startValue, endValue, changeValue;
        public TPlugOptions plugOptions;
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;
        internal Func<T2, T2, float, T2> lerp;
        internal Func<T2, T2, T2> sub, add;
        internal Action startupHook;
        internal Action<TweenerCore<T1, T2, TPlugOptions>, float> customApply;
        bool fromCaptured;

        T2 Read() { return (T2)(object)getter(); }

        internal override bool Startup()
        {
            if (customApply != null && getter == null) return true;
            if (!fromCaptured) startValue = Read();
            if (startupHook != null) startupHook();
            if (isRelative && !fromCaptured) endValue = add(startValue, endValue);
            changeValue = sub(endValue, startValue);
            return true;
        }

        internal override void ApplyRatio(float ratio, int loopIndex)
        {
            if (customApply != null) { customApply(this, ratio); return; }
            setter((T1)(object)lerp(startValue, changeValue, ratio + loopIndex));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    /// <summary>
    /// axisConstraint is never read here, so every axis moves; DOTween moves only the chosen axis
    /// when it is set.
    /// </summary>
    public struct VectorOptions { public AxisConstraint axisConstraint; }
    public struct ColorOptions { public bool alphaOnly; }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
        public Vector3[] wps;
        public Path(Vector3[] waypoints) { wps = waypoints; }
    }
}
