// Stand-in for DOTween (DG.Tweening): tweens of position, scale, rotation, shake, fade and color run
// over the engine stand-in's frames in scaled time, with DOTween's default ease (out-quad). A
// Sequence plays its appended tweens in turn; DOKill and DOTween.Kill stop a target's tweens, and a
// tween whose target was destroyed stops by itself.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum RotateMode { Fast, FastBeyond360 }

    public class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal Action begin;
        internal Action<float> apply;
        internal bool begun, killed;

        // Runs the tween on by dt; true once it has finished.
        internal virtual bool Step(float dt)
        {
            if (killed) return true;
            if (target is UnityEngine.Object o && o == null) return true;
            if (!begun) { begun = true; begin?.Invoke(); }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1);
            apply(1 - (1 - t) * (1 - t));
            return t >= 1;
        }

        public void Kill(bool complete = false)
        {
            if (complete && !killed) { if (!begun) { begun = true; begin?.Invoke(); } apply(1); }
            killed = true;
        }
    }

    public class Tweener : Tween { }

    public class Sequence : Tween
    {
        readonly Queue<Tween> steps = new Queue<Tween>();

        public Sequence Append(Tween t)
        {
            DOTween.active.Remove(t);
            steps.Enqueue(t);
            return this;
        }

        internal override bool Step(float dt)
        {
            if (killed) return true;
            // When a step ends, the rest of its frame time is dropped, and the next step begins
            // with zero time. DOTween's sequences carry that time over.
            while (steps.Count > 0 && steps.Peek().Step(dt)) { steps.Dequeue(); dt = 0; }
            return steps.Count == 0;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();
        static readonly Action update = Update;

        public static Sequence Sequence() => Add(new Sequence());

        public static int Kill(object targetOrId, bool complete = false)
        {
            var found = active.Where(t => ReferenceEquals(t.target, targetOrId) && !t.killed).ToArray();
            foreach (var t in found) t.Kill(complete);
            return found.Length;
        }

        internal static T Add<T>(T t) where T : Tween
        {
            if (!Host.frameHooks.Contains(update)) { active.Clear(); Host.frameHooks.Add(update); }
            active.Add(t);
            return t;
        }

        internal static Tweener To(object target, float duration, Action begin, Action<float> apply) =>
            Add(new Tweener { target = target, duration = duration, begin = begin, apply = apply });

        static void Update()
        {
            foreach (var t in active.ToArray())
                if (t.Step(Time.deltaTime)) active.Remove(t);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform tr, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return DOTween.To(tr, duration, () => from = tr.position, e => tr.position = Vector3.Lerp(from, endValue, e));
        }

        public static Tweener DOMoveY(this Transform tr, float endValue, float duration)
        {
            float from = 0;
            return DOTween.To(tr, duration, () => from = tr.position.y,
                e => tr.position = new Vector3(tr.position.x, from + (endValue - from) * e, tr.position.z));
        }

        public static Tweener DOScale(this Transform tr, float endValue, float duration)
        {
            Vector3 from = default;
            return DOTween.To(tr, duration, () => from = tr.localScale, e => tr.localScale = Vector3.Lerp(from, Vector3.one * endValue, e));
        }

        /// <summary>
        /// The mode is ignored here and the Euler angles are lerped straight, so a turn from 350 to
        /// 10 degrees goes back through 180. DOTween's Fast mode would take the 20-degree way.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform tr, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 from = default;
            return DOTween.To(tr, duration, () => from = tr.localEulerAngles, e => tr.localEulerAngles = Vector3.Lerp(from, endValue, e));
        }

        /// <summary>Shakes around the start position, weaker as it goes, and ends on the start position.</summary>
        public static Tweener DOShakePosition(this Transform tr, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 from = default;
            return DOTween.To(tr, duration, () => from = tr.position, e =>
            {
                // Vibrato, randomness and snapping are ignored. Each frame picks a new random
                // offset in x and y only, within a square that shrinks as the eased progress grows
                // when fadeOut is set. DOTween spreads vibrato-many shakes over the duration.
                float s = e >= 1 ? 0 : strength * (fadeOut ? 1 - e : 1);
                tr.position = from + new Vector3(UnityEngine.Random.Range(-s, s), UnityEngine.Random.Range(-s, s), 0);
            });
        }

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        public static Tweener DOFade(this Graphic g, float endValue, float duration) =>
            Color(g, duration, () => g.color, c => g.color = c, a => new Color(a.r, a.g, a.b, endValue));

        public static Tweener DOFade(this SpriteRenderer sr, float endValue, float duration) =>
            Color(sr, duration, () => sr.color, c => sr.color = c, a => new Color(a.r, a.g, a.b, endValue));

        public static Tweener DOFade(this CanvasGroup cg, float endValue, float duration)
        {
            float from = 0;
            return DOTween.To(cg, duration, () => from = cg.alpha, e => cg.alpha = from + (endValue - from) * e);
        }

        public static Tweener DOColor(this Graphic g, Color endValue, float duration) =>
            Color(g, duration, () => g.color, c => g.color = c, a => endValue);

        static Tweener Color(object target, float duration, Func<Color> get, Action<Color> set, Func<Color, Color> end)
        {
            Color from = default, to = default;
            return DOTween.To(target, duration, () => { from = get(); to = end(from); }, e => set(UnityEngine.Color.Lerp(from, to, e)));
        }
    }
}
