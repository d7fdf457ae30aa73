// Replacement for the DOTween library (DG.Tweening): tweens on transforms and images that move a
// value from its start to its end over their duration as the engine's frames advance, with the
// chosen ease (OutQuad by default, as DOTween), then call OnComplete. They are advanced in
// Update by a component on the "[DOTween]" object, made on the first tween.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Core
{
    public abstract class ABSSequentiable
    {
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset = 0,
        Linear = 1,
        InSine = 2,
        OutSine = 3,
        InOutSine = 4,
        InQuad = 5,
        OutQuad = 6,
        InOutQuad = 7,
        InCubic = 8,
        OutCubic = 9,
        InOutCubic = 10,
        InQuart = 11,
        OutQuart = 12,
        InOutQuart = 13,
        InQuint = 14,
        OutQuint = 15,
        InOutQuint = 16,
        InExpo = 17,
        OutExpo = 18,
        InOutExpo = 19,
        InCirc = 20,
        OutCirc = 21,
        InOutCirc = 22,
        InElastic = 23,
        OutElastic = 24,
        InOutElastic = 25,
        InBack = 26,
        OutBack = 27,
        InOutBack = 28,
        InBounce = 29,
        OutBounce = 30,
        InOutBounce = 31,
        Flash = 32,
        InFlash = 33,
        OutFlash = 34,
        InOutFlash = 35,
    }

    public abstract class Tween : ABSSequentiable
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool active = true;

        // Sets the value at the eased share t (0..1) of the way.
        internal abstract void Apply(float t);

        // One frame; true when the tween has ended.
        internal bool Advance(float dt)
        {
            if (target is UnityEngine.Object && (UnityEngine.Object)target == null)
            {
                return true;
            }
            elapsed += dt;
            float t = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
            Apply(Easing.Evaluate(ease, t));
            if (t >= 1f)
            {
                active = false;
                onComplete?.Invoke();
                return true;
            }
            return false;
        }
    }

    public sealed class Tweener : Tween
    {
        private readonly Action<float> m_set;

        internal Tweener(object target, float duration, Action<float> set)
        {
            this.target = target;
            this.duration = duration;
            m_set = set;
        }

        internal override void Apply(float t)
        {
            m_set(t);
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> s_tweens = new List<Tween>();
        private static Runner s_runner;

        internal static Tweener Start(object target, float duration, Action<float> set)
        {
            if (s_runner == null)
            {
                s_tweens.Clear();
                s_runner = new GameObject("[DOTween]").AddComponent<Runner>();
            }
            Tweener t = new Tweener(target, duration, set);
            s_tweens.Add(t);
            return t;
        }

        internal static void Remove(Tween t)
        {
            t.active = false;
            s_tweens.Remove(t);
        }

        internal static int Kill(object target, bool complete)
        {
            List<Tween> found = s_tweens.FindAll(t => t.target == target);
            foreach (Tween t in found)
            {
                t.Kill(complete);
            }
            return found.Count;
        }

        internal static void Update(float dt)
        {
            foreach (Tween t in new List<Tween>(s_tweens))
            {
                if (t.active && t.Advance(dt))
                {
                    s_tweens.Remove(t);
                }
            }
        }

        private sealed class Runner : MonoBehaviour
        {
            private void Update()
            {
                DOTween.Update(Time.deltaTime);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        // Stops the tween where it is; with complete, it first jumps to its end and calls
        // OnComplete.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.active)
            {
                return;
            }
            DOTween.Remove(t);
            if (complete)
            {
                t.Apply(1f);
                t.onComplete?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            return DOTween.Start(target, duration, t => target.localScale = Lerp(start, endValue, t));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = target.localPosition;
            return DOTween.Start(target, duration, t =>
            {
                Vector3 v = Lerp(start, endValue, t);
                target.localPosition = snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
            });
        }

        // Kills the tweens of the target; returns how many.
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            Color s = target.color;
            return DOTween.Start(target, duration, t => target.color = new Color(
                s.r + (endValue.r - s.r) * t, s.g + (endValue.g - s.g) * t, s.b + (endValue.b - s.b) * t, s.a + (endValue.a - s.a) * t));
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            float s = target.fillAmount;
            return DOTween.Start(target, duration, t => target.fillAmount = s + (endValue - s) * t);
        }

        private static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }
    }

    // The usual easing curves (Penner's), t and result in 0..1.
    internal static class Easing
    {
        private const float BACK = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.Unset:
                case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - Pow(1f - t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return Pow(t, 4);
                case Ease.OutQuart: return 1f - Pow(1f - t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return Pow(t, 5);
                case Ease.OutQuint: return 1f - Pow(1f - t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return t == 0f ? 0f : Pow(2f, 10f * (t - 1f));
                case Ease.OutExpo: return t == 1f ? 1f : 1f - Pow(2f, -10f * t);
                case Ease.InOutExpo:
                    if (t == 0f || t == 1f)
                    {
                        return t;
                    }
                    return t < 0.5f ? Pow(2f, 20f * t - 10f) / 2f : (2f - Pow(2f, -20f * t + 10f)) / 2f;
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1f - t * t);
                case Ease.OutCirc: return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
                case Ease.InOutCirc:
                    return t < 0.5f ? (1f - (float)Math.Sqrt(1f - 4f * t * t)) / 2f : ((float)Math.Sqrt(1f - Pow(-2f * t + 2f, 2)) + 1f) / 2f;
                case Ease.InBack: return t * t * ((BACK + 1f) * t - BACK);
                case Ease.OutBack: return 1f + (BACK + 1f) * Pow(t - 1f, 3) + BACK * Pow(t - 1f, 2);
                case Ease.InOutBack:
                {
                    float c = BACK * 1.525f;
                    return t < 0.5f ? Pow(2f * t, 2) * ((c + 1f) * 2f * t - c) / 2f : (Pow(2f * t - 2f, 2) * ((c + 1f) * (t * 2f - 2f) + c) + 2f) / 2f;
                }
                case Ease.InElastic: return t == 0f || t == 1f ? t : -Pow(2f, 10f * t - 10f) * (float)Math.Sin((t * 10f - 10.75f) * (2 * Math.PI / 3));
                case Ease.OutElastic: return t == 0f || t == 1f ? t : Pow(2f, -10f * t) * (float)Math.Sin((t * 10f - 0.75f) * (2 * Math.PI / 3)) + 1f;
                case Ease.InOutElastic:
                {
                    if (t == 0f || t == 1f)
                    {
                        return t;
                    }
                    double c = 2 * Math.PI / 4.5;
                    return t < 0.5f
                        ? -(Pow(2f, 20f * t - 10f) * (float)Math.Sin((20f * t - 11.125f) * c)) / 2f
                        : Pow(2f, -20f * t + 10f) * (float)Math.Sin((20f * t - 11.125f) * c) / 2f + 1f;
                }
                case Ease.InBounce: return 1f - OutBounce(1f - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
                // Flash, InFlash, OutFlash and InOutFlash fall through to linear here, while
                // DOTween makes them flash back and forth.
                default: return t;
            }
        }

        private static float InOut(float t, int p)
        {
            return t < 0.5f ? Pow(2f, p - 1) * Pow(t, p) : 1f - Pow(-2f * t + 2f, p) / 2f;
        }

        private static float OutBounce(float t)
        {
            const float n = 7.5625f;
            const float d = 2.75f;
            if (t < 1f / d)
            {
                return n * t * t;
            }
            if (t < 2f / d)
            {
                t -= 1.5f / d;
                return n * t * t + 0.75f;
            }
            if (t < 2.5f / d)
            {
                t -= 2.25f / d;
                return n * t * t + 0.9375f;
            }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }

        private static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }
    }
}
