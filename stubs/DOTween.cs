// A small replacement for the DOTween (DG.Tweening) Unity plug-in, which no package registry serves.
// It was written from its callers in src/ and has only the members they use: the DO* shortcuts,
// SetEase, OnKill, Kill, Complete, Tweener, Ease and TweenCallback. The engine stand-in's frame hook
// (UnityEngine.Host.AfterUpdate) drives it, so values move frame by frame.
// What the callers rely on:
// - A tween reads its start value on its first frame, so a zero-duration tween made just before it
//   counts. From then on the value moves each frame by that frame's delta time until the duration ends.
// - A zero duration sets the end value right away (as DOFade(0, 0) followed by DOFade(1, 0.3f) needs).
//   Its OnKill runs on the next frame, because callers chain .OnKill(...) after the DO* call.
// - OnKill runs once, either when the tween ends normally or when it is killed. Kill(false) stops
//   the tween where it is. Kill(true) and Complete() set the end value first. Any call made after the
//   tween is over does nothing.
// - A tween whose target is null or destroyed is dropped silently, without OnKill.
// - The default ease is OutQuad. Linear, InBack and OutBack can be set instead.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad, InBack, OutBack }

    public class Tweener
    {
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Func<Action<float>> setup; // reads the start value, returns the setter for an eased 0..1
        Action<float> apply;
        float elapsed;
        Ease ease = Ease.OutQuad;
        TweenCallback onKill;
        internal bool alive = true;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> setup)
        {
            this.target = target;
            this.duration = duration;
            this.setup = setup;
            if (duration <= 0f && !TargetGone()) { Begin(); apply(1f); }
            TweenManager.Add(this);
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }

        public Tweener OnKill(TweenCallback action) { onKill = action; return this; }

        public void Kill(bool complete = false)
        {
            if (!alive) return;
            if (TargetGone()) { alive = false; return; }
            if (complete) { Begin(); apply(1f); }
            End();
        }

        public void Complete() => Kill(true);

        bool TargetGone() => target == null;

        void Begin() { if (apply == null) apply = setup(); }

        void End()
        {
            alive = false;
            var callback = onKill;
            onKill = null;
            callback?.Invoke();
        }

        internal void Step(float dt)
        {
            if (!alive) return;
            if (TargetGone()) { alive = false; return; }
            if (duration > 0f)
            {
                Begin();
                elapsed += dt;
                float p = elapsed >= duration ? 1f : elapsed / duration;
                apply(p < 1f ? Eval(ease, p) : 1f);
                if (p < 1f) return;
            }
            End();
        }

        static float Eval(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
                default: return t * (2f - t); // OutQuad
            }
        }
    }

    static class TweenManager
    {
        static readonly List<Tweener> tweens = new List<Tweener>();

        static TweenManager() { Host.AfterUpdate += Tick; }

        internal static void Add(Tweener tween) => tweens.Add(tween);

        // Tweens made during the tick (in OnKill callbacks) start on the next frame.
        static void Tick(float dt)
        {
            foreach (var tween in tweens.ToArray())
            {
                try { tween.Step(dt); }
                catch (Exception e) { tween.alive = false; Debug.LogException(e); }
            }
            tweens.RemoveAll(t => !t.alive);
        }
    }

    public static class ShortcutExtensions
    {
        static float L(float a, float b, float p) => a + (b - a) * p;
        static Vector3 L(Vector3 a, Vector3 b, float p) => new Vector3(L(a.x, b.x, p), L(a.y, b.y, p), L(a.z, b.z, p));
        static Color L(Color a, Color b, float p) => new Color(L(a.r, b.r, p), L(a.g, b.g, p), L(a.b, b.b, p), L(a.a, b.a, p));
        static float Snap(float v, bool snapping) => snapping ? (float)Math.Round(v) : v;
        static Vector3 Snap(Vector3 v, bool snapping) => new Vector3(Snap(v.x, snapping), Snap(v.y, snapping), Snap(v.z, snapping));
        static float Angle(float from, float to) => ((to - from) % 360f + 540f) % 360f - 180f; // shortest way

        static Tweener To(UnityEngine.Object target, float duration, Func<Action<float>> setup)
            => new Tweener(target, duration, setup);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
            => To(t, duration, () => { var from = t.localPosition; return p => t.localPosition = Snap(L(from, endValue, p), snapping); });

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
            => To(t, duration, () =>
            {
                float from = t.localPosition.x;
                return p => { var v = t.localPosition; v.x = Snap(L(from, endValue, p), snapping); t.localPosition = v; };
            });

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
            => To(t, duration, () =>
            {
                float from = t.localPosition.y;
                return p => { var v = t.localPosition; v.y = Snap(L(from, endValue, p), snapping); t.localPosition = v; };
            });

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
            => To(t, duration, () => { var from = t.position; return p => t.position = Snap(L(from, endValue, p), snapping); });

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
            => To(t, duration, () => { var from = t.localScale; return p => t.localScale = L(from, endValue, p); });

        public static Tweener DOScale(this Transform t, float endValue, float duration)
            => t.DOScale(new Vector3(endValue, endValue, endValue), duration);

        // Turns each axis the shortest way; the end rotation is Quaternion.Euler(endValue).
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration)
            => To(t, duration, () =>
            {
                var from = t.localEulerAngles;
                var by = new Vector3(Angle(from.x, endValue.x), Angle(from.y, endValue.y), Angle(from.z, endValue.z));
                return p => t.localRotation = p >= 1f
                    ? Quaternion.Euler(endValue.x, endValue.y, endValue.z)
                    : Quaternion.Euler(from.x + by.x * p, from.y + by.y * p, from.z + by.z * p);
            });

        static Tweener Fade(UnityEngine.Object target, Func<Color> get, Action<Color> set, float endValue, float duration)
            => To(target, duration, () => { float from = get().a; return p => { var c = get(); c.a = L(from, endValue, p); set(c); }; });

        public static Tweener DOFade(this Image target, float endValue, float duration)
            => Fade(target, () => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
            => Fade(target, () => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOColor(this Image target, Color endValue, float duration)
            => To(target, duration, () => { var from = target.color; return p => target.color = L(from, endValue, p); });

        // Types endValue out over the duration; any longer old text is overwritten from the front.
        public static Tweener DOText(this Text target, string endValue, float duration)
            => To(target, duration, () =>
            {
                string from = target.text ?? string.Empty, to = endValue ?? string.Empty;
                int total = Math.Max(from.Length, to.Length);
                return p =>
                {
                    int n = Math.Clamp((int)(total * p), 0, total);
                    target.text = n >= total ? to : to.Substring(0, Math.Min(n, to.Length)) + (n < from.Length ? from.Substring(n) : string.Empty);
                };
            });
    }
}
