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
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { return SetLoops(t, loops, t == null ? LoopType.Restart : t.loopType); }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null || t.startupDone && t.sequenceParent != null) return t;
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops; t.loopType = loopType;
            return t;
        }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) { t.easeType = ease; t.easeCurve = null; } return t; }
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { if (t != null) { t.easeType = Ease.INTERNAL_Custom; t.easeCurve = animCurve; } return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null && t.sequenceParent == null) t.delay = Math.Max(0f, delay); return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null) t.isIndependentUpdate = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { return s == null ? s : s.Add(t, s.duration); }
        public static Sequence Join(this Sequence s, Tween t) { return s == null ? s : s.Add(t, s.lastInsertTime); }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { if (t != null) t.DoKill(complete); }
        public static T Pause<T>(this T t) where T : Tween { if (t != null && t.active && t.isPlaying) { t.isPlaying = false; Tween.Fire(t.onPause); } return t; }
        public static float Duration(this Tween t, bool includeLoops = true) { return t == null ? 0 : includeLoops ? t.FullDuration : t.duration; }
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

        /// <summary>
        /// The snapping argument is ignored here and in DOMoveY, DOLocalMove, DOLocalMoveY, DOJump
        /// and DOShakePosition; in DOTween, passing true rounds the tweened values to whole
        /// numbers.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return V3(target, () => target.position, v => target.position = v, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) { return Axis(target, () => target.position, v => target.position = v, 1, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return V3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) { return Axis(target, () => target.localPosition, v => target.localPosition = v, 1, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration) { return V3(target, () => target.localScale, v => target.localScale = v, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration) { return DOScale(target, new Vector3(endValue, endValue, endValue), duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration) { return Axis(target, () => target.localScale, v => target.localScale = v, 1, endValue, duration); }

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
            var rnd = new System.Random(target.GetHashCode());   // the target's own sequence: a run plays the same each time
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
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        { return Shake(target, duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut, () => target.localScale, v => target.localScale = v); }
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        { return Shake(target, duration, new Vector3(0, 0, strength), vibrato, randomness, fadeOut, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v)); }

        static TweenerCore<Color, Color, ColorOptions> Col(object target, DOGetter<Color> g, DOSetter<Color> s, Color end, float d) { return DOTween.To(g, s, end, d).SetTarget(target); }
        static TweenerCore<Color, Color, ColorOptions> Fade(object target, DOGetter<Color> g, DOSetter<Color> s, float end, float d) { return DOTween.ToAlpha(g, s, end, d).SetTarget(target); }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this SpriteRenderer target, Color endValue, float duration) { return Col(target, () => target.color, c => target.color = c, endValue, duration); }
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration) { return Fade(target, () => target.color, c => target.color = c, endValue, duration); }
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration) { return Col(target, () => target.color, c => target.color = c, endValue, duration); }
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration) { return Fade(target, () => target.color, c => target.color = c, endValue, duration); }
        public static TweenerCore<float, float, FloatOptions> DOFloat(this Material target, float endValue, string property, float duration)
        { return DOTween.To(() => target.GetFloat(property), x => target.SetFloat(property, x), endValue, duration).SetTarget(target); }
        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        { return DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration).SetTarget(target); }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
    }
}
