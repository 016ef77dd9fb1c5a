// Stand-in for the tweening plug-in: DOScale tweens that really run, updated each frame by a hidden runner.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only two eases exist here; DOTween's Ease offers many more, such as Linear and InOutSine.
    /// </summary>
    public enum Ease { OutQuad, OutCubic }

    public abstract class Tween
    {
        internal Ease ease = Ease.OutQuad;
        internal abstract bool Step(float dt);

        internal static float Eval(Ease e, float t) => e == Ease.OutCubic ? 1 - (1 - t) * (1 - t) * (1 - t) : 1 - (1 - t) * (1 - t);
    }

    /// <summary>
    /// This Tweener has no delays, loops, callbacks or Kill, which DOTween's tweens offer; it runs
    /// once to its end value and stops.
    /// </summary>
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

        internal Tweener(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            this.target = target; this.get = get; this.set = set; this.to = to; this.duration = duration;
        }

        /// <summary>Advances by dt; the start value is taken on the first step. False when finished or the target is gone.</summary>
        internal override bool Step(float dt)
        {
            if (target == null) return false;
            if (!started) { started = true; from = get(); }
            elapsed += dt;
            float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
            set(from + (to - from) * Eval(ease, t));
            return t < 1f;
        }
    }

    /// <summary>The hidden object that updates every running tween each frame.</summary>
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        readonly List<Tween> tweens = new List<Tween>();

        internal static T Add<T>(T tween) where T : Tween
        {
            if (runner == null)
            {
                var go = new GameObject("[Tweens]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            runner.tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            float dt = Time.deltaTime;
            for (int i = 0; i < tweens.Count; i++)
                if (!tweens[i].Step(dt)) tweens.RemoveAt(i--);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            TweenRunner.Add(new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration));
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
    }
}
