// Stand-in for DOTween: a small working replacement for the scale tween that VodBtnAni starts.
// Time passes only through DOTween.ManualUpdate.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        internal int loops = 1;
        internal Transform target;
        internal Vector3 startValue, endValue;
        internal float duration, elapsed;

        internal void Update(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed >= duration && loops != -1 && --loops <= 0)
            {
                elapsed = duration;
                DOTween.tweens.Remove(this);
            }
            else
            {
                elapsed %= duration;
            }
            // Interpolates linearly here, whereas real DOTween applies its default ease, OutQuad,
            // to DOScale.
            target.localScale = Vector3.Lerp(startValue, endValue, elapsed / duration);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>
        /// Advances every tween and ignores unscaledDeltaTime, whereas real DOTween's ManualUpdate
        /// moves only tweens whose update type is Manual.
        /// </summary>
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                tween.Update(deltaTime);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var tween = new Tween { target = target, startValue = target.localScale, endValue = endValue, duration = duration };
            DOTween.tweens.Add(tween);
            return tween;
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// Each loop restarts from the start value; -1 loops for ever.
        /// </summary>
        public static Tween SetLoops(this Tween tween, int loops)
        {
            tween.loops = loops;
            return tween;
        }
    }
}
