// A small working replacement for the DOTween library (DG.Tweening), written from the calls in
// src/: linear tweens of Vector3 values, loops and sequences, run on the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public enum LoopType { Restart, Yoyo }

    public static class DOTween
    {
        /// <summary>The settings change nothing here: tweens are never recycled and nothing is logged.</summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
        {
        }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) =>
            Play(new Tweener(getter, setter, endValue, duration));

        public static Sequence Sequence() => Play(new Sequence());

        /// <summary>Hands the tween to the one runner of the loaded scene, made when first needed.</summary>
        static T Play<T>(T tween) where T : Tween
        {
            var runner = GameObject.Find("[DOTween]")?.GetComponent<DOTweenComponent>()
                ?? new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            runner.tweens.Add(tween);
            return tween;
        }
    }

    /// <summary>Advances every tween of the scene by each frame's deltaTime.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update() => tweens.RemoveAll(t => t.nested || t.Advance(Time.deltaTime));
    }

    public abstract class Tween
    {
        internal bool relative, nested, begun;
        int loops = 1;
        LoopType loopType;
        float elapsed;

        /// <summary>One loop's length in seconds.</summary>
        internal abstract float Length { get; }

        /// <summary>Sets the values to where the tween stands at time t of one loop, going forward.</summary>
        internal abstract void Goto(float t);

        public Tween SetRelative()
        {
            relative = true;
            return this;
        }

        /// <summary>-1 loops forever.</summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public float Duration(bool includeLoops = true) =>
            !includeLoops ? Length : loops < 0 ? float.PositiveInfinity : Length * loops;

        /// <summary>Moves the tween on by dt; true once it is complete.</summary>
        internal bool Advance(float dt)
        {
            elapsed = Math.Min(elapsed + dt, Duration());
            bool complete = elapsed >= Duration();
            int loop = complete ? loops - 1 : Length > 0 ? (int)(elapsed / Length) : 0;
            float t = complete ? Length : elapsed - loop * Length;
            Goto(loopType == LoopType.Yoyo && loop % 2 == 1 ? Length - t : t);
            return complete;
        }
    }

    /// <summary>Tweens a Vector3 linearly from its value at the first frame to the end value.</summary>
    public class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Vector3 endValue;
        readonly float duration;
        Vector3 from, to;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal override float Length => duration;

        internal override void Goto(float t)
        {
            if (!begun)
            {
                from = getter();
                to = relative ? from + endValue : endValue;
                begun = true;
            }
            setter(from + (to - from) * (duration > 0 ? t / duration : 1));
        }
    }

    /// <summary>Plays its tweens at their times in it, backwards when a Yoyo loop goes back.</summary>
    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float end, lastAt;

        internal override float Length => end;

        public Sequence Append(Tween t) => Insert(end, t);

        public Sequence Join(Tween t) => Insert(lastAt, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            t.nested = true;
            items.Add((atPosition, t));
            lastAt = atPosition;
            end = Math.Max(end, atPosition + t.Duration());
            return this;
        }

        internal override void Goto(float t)
        {
            foreach (var (at, tween) in items)
                if (t >= at || tween.begun) tween.Goto(Math.Clamp(t - at, 0, tween.Length));
        }
    }

    /// <summary>The Transform shortcuts; the axis ones change their own axis only.</summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) =>
            DOTween.To(() => t.position, v => t.position = v, endValue, duration);

        public static Tweener DOMoveX(this Transform t, float endValue, float duration) =>
            DOTween.To(() => t.position, v => t.position = new Vector3(v.x, t.position.y, t.position.z), new Vector3(endValue, 0, 0), duration);

        public static Tweener DOMoveY(this Transform t, float endValue, float duration) =>
            DOTween.To(() => t.position, v => t.position = new Vector3(t.position.x, v.y, t.position.z), new Vector3(0, endValue, 0), duration);

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) =>
            DOTween.To(() => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);

        public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
            DOTween.To(() => t.localScale, v => t.localScale = new Vector3(t.localScale.x, v.y, t.localScale.z), new Vector3(0, endValue, 0), duration);
    }
}
