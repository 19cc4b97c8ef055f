// Replacement for DOTween's settings, control and shortcut extension methods, written from the game's calls (not the vendor's code).
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { if (t != null) t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object objectId) where T : Tween { if (t != null) t.id = objectId; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }
        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween { if (t != null && t.target == null) t.target = gameObject; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { return SetLoops(t, loops, t == null ? LoopType.Restart : t.loopType); }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null || t.startupDone && t.sequenceParent != null) return t;
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops; t.loopType = loopType;
            return t;
        }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) { t.easeType = ease; t.easeCurve = null; } return t; }
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { if (t != null) { t.easeType = ease; t.easeOvershoot = overshoot; } return t; }
        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween { if (t != null) { t.easeType = ease; t.easeOvershoot = amplitude; t.easePeriod = period; } return t; }
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { if (t != null) { t.easeType = Ease.INTERNAL_Custom; t.easeCurve = animCurve; } return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null && t.sequenceParent == null) t.delay = Math.Max(0f, delay); return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { if (t != null && !t.startupDone) t.isRelative = isRelative; return t; }
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween { return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null) t.isIndependentUpdate = isIndependentUpdate; return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween { if (t != null) { t.updateType = updateType; t.isIndependentUpdate = isIndependentUpdate; } return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPlay = action; return t; }
        public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPause = action; return t; }
        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onRewind = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { return s == null ? s : s.Add(t, s.duration); }
        public static Sequence Join(this Sequence s, Tween t) { return s == null ? s : s.Add(t, s.lastInsertTime); }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s == null ? s : s.Add(t, atPosition); }
        public static Sequence Prepend(this Sequence s, Tween t)
        {
            if (s == null || t == null || !t.active || t.sequenceParent != null) return s;
            s.Shift(t.NestedLength); s.Add(t, 0); return s;
        }
        public static Sequence AppendInterval(this Sequence s, float interval) { if (s != null) s.duration += Math.Max(0f, interval); return s; }
        public static Sequence PrependInterval(this Sequence s, float interval) { return s == null ? s : s.Shift(Math.Max(0f, interval)); }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return InsertCallback(s, s == null ? 0 : s.duration, callback); }
        public static Sequence PrependCallback(this Sequence s, TweenCallback callback) { return InsertCallback(s, 0, callback); }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            if (s == null || callback == null) return s;
            s.callbacks.Add(new System.Collections.Generic.KeyValuePair<float, TweenCallback>(atPosition, callback));
            if (atPosition > s.duration) s.duration = atPosition;
            return s;
        }

        public static Tweener From(this Tweener t) { return From(t, false); }
        public static Tweener From(this Tweener t, bool isRelative)
        {
            if (t != null && !t.startupDone) t.MakeFrom(isRelative);
            return t;
        }
        public static TweenerCore<T1, T2, TO> From<T1, T2, TO>(this TweenerCore<T1, T2, TO> t, bool isRelative = false) where TO : struct
        { if (t != null && !t.startupDone) t.MakeFrom(isRelative); return t; }
        public static TweenerCore<float, float, FloatOptions> SetOptions(this TweenerCore<float, float, FloatOptions> t, bool snapping) { if (t != null) t.plugOptions.snapping = snapping; return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { if (t != null) t.DoKill(complete); }
        public static void Complete(this Tween t) { if (t != null) t.DoComplete(); }
        public static void Complete(this Tween t, bool withCallbacks) { if (t != null) t.DoComplete(); }
        public static T Pause<T>(this T t) where T : Tween { if (t != null && t.active && t.isPlaying) { t.isPlaying = false; Tween.Fire(t.onPause); } return t; }
        public static T Play<T>(this T t) where T : Tween { if (t != null && t.active && !t.isComplete && !t.isPlaying) { t.isPlaying = true; if (t.playedOnce) Tween.Fire(t.onPlay); } return t; }
        public static void PlayForward(this Tween t) { Play(t); }
        public static void TogglePause(this Tween t) { if (t == null) return; if (t.isPlaying) Pause(t); else Play(t); }
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1) { if (t == null) return; if (changeDelayTo >= 0) t.delay = changeDelayTo; t.DoRestart(); if (!includeDelay) t.elapsedDelay = t.delay; }
        public static void Rewind(this Tween t, bool includeDelay = true) { if (t != null) t.DoRewind(); }
        public static void Goto(this Tween t, float to, bool andPlay = false) { if (t == null || !t.active) return; t.elapsedDelay = t.delay; t.Goto(to, true); if (t.active) t.isPlaying = andPlay && !t.isComplete; }
        public static bool IsActive(this Tween t) { return t != null && t.active; }
        public static bool IsPlaying(this Tween t) { return t != null && t.active && t.isPlaying; }
        public static bool IsComplete(this Tween t) { return t != null && t.active && t.isComplete; }
        public static bool IsInitialized(this Tween t) { return t != null && t.active && t.startupDone; }
        public static float Duration(this Tween t, bool includeLoops = true) { return t == null ? 0 : includeLoops ? t.FullDuration : t.duration; }
        public static float Elapsed(this Tween t, bool includeLoops = true) { return t == null ? 0 : includeLoops ? t.completedLoops * t.duration + t.position : t.position; }
        public static float ElapsedPercentage(this Tween t, bool includeLoops = true) { if (t == null) return 0; float d = Duration(t, includeLoops); return d <= 0 || float.IsInfinity(d) ? 0 : Elapsed(t, includeLoops) / d; }
        public static float Delay(this Tween t) { return t == null ? 0 : t.delay; }
        public static int Loops(this Tween t) { return t == null ? 0 : t.loops; }
        public static int CompletedLoops(this Tween t) { return t == null ? 0 : t.completedLoops; }
        public static YieldInstruction WaitForCompletion(this Tween t)
        {
            DOTween.EnsureRunner();
            return DOTween.instance.StartCoroutine(DOTween.instance.WaitForCompletion(t));
        }
    }

    public static class ShortcutExtensions
    {
        static TweenerCore<Vector3, Vector3, VectorOptions> V3(object target, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float d)
        { return DOTween.To(g, s, end, d).SetTarget(target); }

        static TweenerCore<Vector3, Vector3, VectorOptions> Axis(object target, DOGetter<Vector3> g, DOSetter<Vector3> s, int axis, float end, float d)
        {
            DOSetter<Vector3> only = v => { var cur = g(); cur[axis] = v[axis]; s(cur); };
            var t = V3(target, g, only, Vector3.zero, d);
            t.plugOptions.axisConstraint = axis == 0 ? AxisConstraint.X : axis == 1 ? AxisConstraint.Y : AxisConstraint.Z;
            t.startupHook = () => { var e = t.startValue; e[axis] = end + (t.isRelative ? t.startValue[axis] : 0f); t.endValue = e; t.isRelative = false; };
            return t;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return V3(target, () => target.position, v => target.position = v, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) { return Axis(target, () => target.position, v => target.position = v, 0, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) { return Axis(target, () => target.position, v => target.position = v, 1, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false) { return Axis(target, () => target.position, v => target.position = v, 2, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return V3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) { return Axis(target, () => target.localPosition, v => target.localPosition = v, 0, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) { return Axis(target, () => target.localPosition, v => target.localPosition = v, 1, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration) { return V3(target, () => target.localScale, v => target.localScale = v, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration) { return DOScale(target, new Vector3(endValue, endValue, endValue), duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration) { return Axis(target, () => target.localScale, v => target.localScale = v, 0, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration) { return Axis(target, () => target.localScale, v => target.localScale = v, 1, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return Rot(target, false, endValue, duration, mode); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return Rot(target, true, endValue, duration, mode); }

        static TweenerCore<Vector3, Vector3, VectorOptions> Rot(Transform target, bool local, Vector3 endValue, float duration, RotateMode mode)
        {
            DOGetter<Vector3> g = () => local ? target.localEulerAngles : target.eulerAngles;
            DOSetter<Vector3> s = v => { if (local) target.localRotation = Quaternion.Euler(v); else target.rotation = Quaternion.Euler(v); };
            var t = V3(target, g, s, endValue, duration);
            if (mode == RotateMode.Fast)
                t.startupHook = () => { var e = t.endValue; var st = t.startValue; for (int i = 0; i < 3; i++) { float diff = Mathf.DeltaAngle(st[i], e[i]); e[i] = st[i] + diff; } t.endValue = e; };
            return t;
        }

        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            if (numJumps < 1) numJumps = 1;
            var inner = DOTween.To(() => target.position, v => target.position = v, endValue, duration).SetTarget(target).SetEase(Ease.Linear);
            inner.customApply = (tw, r) =>
            {
                float f = r * numJumps; f -= (float)Math.Floor(f); if (r >= 1f) f = 0f;
                var p = tw.startValue + tw.changeValue * r;
                p.y += jumpPower * 4f * f * (1f - f);
                target.position = p;
            };
            var seq = DOTween.Sequence().SetTarget(target);
            seq.Append(inner);
            return seq;
        }

        static Tweener Shake(Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut, DOGetter<Vector3> g, DOSetter<Vector3> s)
        {
            if (vibrato < 1) vibrato = 1;
            var rnd = new System.Random(Environment.TickCount ^ target.GetHashCode());
            var offsets = new Vector3[vibrato];
            float ang = (float)(rnd.NextDouble() * 360.0);
            for (int i = 0; i < vibrato; i++)
            {
                float k = fadeOut ? 1f - (float)i / vibrato : 1f;
                ang += 180f + (float)((rnd.NextDouble() * 2 - 1) * randomness);
                float rad = ang * Mathf.Deg2Rad;
                offsets[i] = new Vector3(Mathf.Cos(rad) * strength.x * k, Mathf.Sin(rad) * strength.y * k, (float)(rnd.NextDouble() * 2 - 1) * strength.z * k);
            }
            var t = DOTween.To(g, s, Vector3.zero, duration).SetTarget(target).SetEase(Ease.Linear);
            t.startupHook = () => { t.endValue = t.startValue; };
            t.customApply = (tw, r) =>
            {
                if (r >= 1f || r <= 0f) { s(tw.startValue); return; }
                float pos = r * vibrato; int i = Math.Min(vibrato - 1, (int)pos); float f = pos - i;
                var a = i == 0 ? Vector3.zero : offsets[i - 1];
                s(tw.startValue + Vector3.Lerp(a, offsets[i], f));
            };
            return t;
        }

        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        { return Shake(target, duration, new Vector3(strength, strength, 0), vibrato, randomness, fadeOut, () => target.localPosition, v => target.localPosition = v); }
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        { return Shake(target, duration, strength, vibrato, randomness, fadeOut, () => target.localPosition, v => target.localPosition = v); }
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        { return Shake(target, duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut, () => target.localScale, v => target.localScale = v); }
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        { return Shake(target, duration, new Vector3(0, 0, strength), vibrato, randomness, fadeOut, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v)); }
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        { return Shake(target, duration, punch, vibrato, 0f, true, () => target.localScale, v => target.localScale = v); }

        static TweenerCore<Color, Color, ColorOptions> Col(object target, DOGetter<Color> g, DOSetter<Color> s, Color end, float d) { return DOTween.To(g, s, end, d).SetTarget(target); }
        static TweenerCore<Color, Color, ColorOptions> Fade(object target, DOGetter<Color> g, DOSetter<Color> s, float end, float d) { return DOTween.ToAlpha(g, s, end, d).SetTarget(target); }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this SpriteRenderer target, Color endValue, float duration) { return Col(target, () => target.color, c => target.color = c, endValue, duration); }
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration) { return Fade(target, () => target.color, c => target.color = c, endValue, duration); }
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration) { return Col(target, () => target.color, c => target.color = c, endValue, duration); }
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration) { return Fade(target, () => target.color, c => target.color = c, endValue, duration); }
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration) { return Col(target, () => target.color, c => target.color = c, endValue, duration); }
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Material target, float endValue, float duration) { return Fade(target, () => target.color, c => target.color = c, endValue, duration); }
        public static TweenerCore<float, float, FloatOptions> DOFloat(this Material target, float endValue, string property, float duration)
        { return DOTween.To(() => target.GetFloat(property), x => target.SetFloat(property, x), endValue, duration).SetTarget(target); }
        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        { return DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration).SetTarget(target); }
        public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image target, float endValue, float duration)
        { return DOTween.To(() => target.fillAmount, x => target.fillAmount = x, Mathf.Clamp01(endValue), duration).SetTarget(target); }
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        { return DOTween.To(() => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration).SetTarget(target); }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOKill(this Material target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOComplete(this Component target, bool withCallbacks = false) { return DOTween.Complete(target); }
        public static int DOPause(this Component target) { return DOTween.Pause(target); }
        public static int DOPlay(this Component target) { return DOTween.Play(target); }
        public static int DORestart(this Component target, bool includeDelay = true) { return DOTween.Restart(target); }
    }
}
