// Stand-in for DOTween's Tween, Tweener and Sequence (not the plug-in).
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only three eases exist here; DOTween has many more.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        OutBack
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum PathType
    {
        Linear,
        CatmullRom
    }

    public enum PathMode
    {
        Full3D
    }

    public abstract class Tween
    {
        internal object id;
        internal UnityEngine.Object target;
        internal float duration;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenCallback onComplete;
        internal bool isPlaying = true;
        internal float elapsed;
        bool started, completed;

        internal bool Gone => (object)target != null && target == null;

        protected abstract void Startup();

        protected abstract void Apply(float eased);

        /// <summary>
        /// Sets the tween to its state at the given time; true when it has ended or its target is gone.
        /// </summary>
        internal bool Goto(float time)
        {
            if (completed || Gone)
            {
                return true;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            bool done = loops >= 0 && time >= duration * loops;
            int loop = done ? loops - 1 : duration > 0 ? (int)(time / duration) : 0;
            float p = done || duration <= 0 ? 1 : time / duration - loop;
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                p = 1 - p;
            }
            Apply(Evaluate(p));
            if (done)
            {
                completed = true;
                onComplete?.Invoke();
            }
            return done;
        }

        float Evaluate(float p)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return p;
                case Ease.OutBack:
                    p -= 1;
                    return p * p * (2.70158f * p + 1.70158f) + 1;
                default:
                    return -p * (p - 2);
            }
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> begin;
        Action<float> apply;
        internal float lookAhead = -1;

        /// <summary>
        /// begin reads the start value and returns what sets the target for an eased fraction.
        /// </summary>
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
        }

        protected override void Startup()
        {
            apply = begin();
        }

        protected override void Apply(float eased)
        {
            apply(eased);
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float at, Tween tween)>();

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal void Insert(float at, Tween tween)
        {
            DOTween.Remove(tween);
            items.Add((at, tween));
            duration = Math.Max(duration, at + tween.duration * Math.Max(tween.loops, 1));
        }

        protected override void Startup()
        {
        }

        protected override void Apply(float eased)
        {
            float position = eased * duration;
            foreach (var (at, tween) in items)
            {
                if (position >= at)
                {
                    tween.Goto(position - at);
                }
            }
        }
    }
}
