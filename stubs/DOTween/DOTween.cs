// Stand-in for DOTween (DG.Tweening): the called tween extensions move their value over the duration on the engine stand-in's frames.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>A running tween: eases (out-quad, DOTween's default) from the value at its first frame to the end value.</summary>
    public sealed class Tweener
    {
        internal Tweener(Func<float> get, Action<float> set, float end, float duration, Func<bool> alive)
        {
            float elapsed = 0, start = 0;
            bool begun = false;
            Host.Tickers.Add(dt =>
            {
                if (!alive()) return false;
                if (!begun) { begun = true; start = get(); }
                elapsed += dt;
                float t = duration <= 0 ? 1f : Math.Min(1f, elapsed / duration);
                set(start + (end - start) * (1f - (1f - t) * (1f - t)));
                return t < 1f;
            });
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOValue(this Slider target, float endValue, float duration) =>
            new Tweener(() => target.value, v => target.value = v, endValue, duration, () => target);
    }
}
