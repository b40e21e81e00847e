// Stand-in for DOTween (DG.Tweening), the tweening package: linear tweens in scaled time, moved
// frame by frame by the player loop of the Unity stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class Tween
    {
        internal Component target;
        internal Action<float> setter;
        internal float from, to, duration, elapsed;
        internal Action onComplete;
    }

    public static class DOTween
    {
        internal static List<Tween> tweens = new List<Tween>();

        internal static void Update()
        {
            foreach (var tween in tweens.ToArray())
            {
                if (!tweens.Contains(tween)) continue;
                tween.elapsed += Time.deltaTime;
                bool done = tween.elapsed >= tween.duration - Engine.Epsilon;
                // Real DOTween eases with OutQuad by default, so values part way through differ:
                // halfway, this gives half the change, where OutQuad gives 0.75 of it.
                tween.setter(done ? tween.to : tween.from + (tween.to - tween.from) * tween.elapsed / tween.duration);
                if (!done) continue;
                tweens.Remove(tween);
                if (tween.onComplete != null) Engine.Guard(tween.onComplete);
            }
        }

        static Tween Start(Component target, float from, float to, float duration, Action<float> setter)
        {
            var tween = new Tween { target = target, from = from, to = to, duration = duration, setter = setter };
            tweens.Add(tween);
            return tween;
        }

        public static Tween DOFillAmount(this Image image, float endValue, float duration) =>
            Start(image, image.fillAmount, endValue, duration, value => image.fillAmount = value);

        public static Tween DOScaleY(this Transform transform, float endValue, float duration) =>
            Start(transform, transform.localScale.y, endValue, duration,
                value => transform.localScale = new Vector3(transform.localScale.x, value, transform.localScale.z));

        /// <summary>Stops the target's tweens without calling their OnComplete.</summary>
        public static void DOKill(this Component target) => tweens.RemoveAll(tween => tween.target == target);

        public static Tween OnComplete(this Tween tween, Action action)
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
