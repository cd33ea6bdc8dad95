// Stand-in for the DOTween plug-in: the Transform shortcuts move a value from where it is to the end
// over the duration in scaled time; DOTweenAnimation is a component that plays and pauses.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, Linear, InOutBack }

    public class Tween { }

    public class Tweener : Tween
    {
        readonly UnityEngine.Object target;
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly Vector3 to;
        readonly float duration;
        Vector3 from;
        float elapsed;
        bool started;
        internal Ease ease;

        internal Tweener(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.to = to;
            this.duration = duration;
            Engine.tickers.Add(Tick);
        }

        bool Tick(float dt)
        {
            if (target == null) return false;
            if (!started) { from = get(); started = true; }
            elapsed += dt;
            float p = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            set(from + (to - from) * Evaluate(p));
            return p < 1;
        }

        float Evaluate(float p)
        {
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.InOutBack:
                    const float s = 1.70158f * 1.525f;
                    return p < 0.5f
                        ? (2 * p) * (2 * p) * ((s + 1) * 2 * p - s) / 2
                        : ((2 * p - 2) * (2 * p - 2) * ((s + 1) * (2 * p - 2) + s) + 2) / 2;
                default: return p * (2 - p);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 to, float duration)
        {
            return new Tweener(t, () => t.position, v => t.position = v, to, duration);
        }
        public static Tweener DOLocalMove(this Transform t, Vector3 to, float duration)
        {
            return new Tweener(t, () => t.localPosition, v => t.localPosition = v, to, duration);
        }
        public static Tweener DOScale(this Transform t, Vector3 to, float duration)
        {
            return new Tweener(t, () => t.localScale, v => t.localScale = v, to, duration);
        }
        public static Tweener DORotate(this Transform t, Vector3 to, float duration)
        {
            // Real DOTween's DORotate tweens the world rotation, but this stub tweens
            // localEulerAngles, exactly as DOLocalRotate does.
            return DOLocalRotate(t, to, duration);
        }
        public static Tweener DOLocalRotate(this Transform t, Vector3 to, float duration)
        {
            return new Tweener(t, () => t.localEulerAngles, v => t.localEulerAngles = v, to, duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t is Tweener tweener) tweener.ease = ease;
            return t;
        }
    }

    /// <summary>An animation set up in the editor; here it only knows whether it is playing.</summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public bool isPlaying = true;
        /// <summary>
        /// Only the flag changes here: the real DOTweenAnimation plays and pauses the tween set up
        /// for it, while this one moves nothing.
        /// </summary>
        public void DOPlay() { isPlaying = true; }
        public void DOPause() { isPlaying = false; }
    }
}
