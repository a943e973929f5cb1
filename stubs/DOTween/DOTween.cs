// Stand-in for DOTween's DOTween class and TweenSettingsExtensions (not the plug-in).
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            EngineLoop.Tick += Update;
            EngineLoop.Resetting += tweens.Clear;
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        /// <summary>
        /// This stub matches only the id set by SetId. DOTween's Pause and Kill take a target or an
        /// id, and they also match tweens by their target.
        /// </summary>
        public static int Pause(object id)
        {
            int count = 0;
            foreach (var tween in tweens)
            {
                if (tween.isPlaying && Equals(tween.id, id))
                {
                    tween.isPlaying = false;
                    count++;
                }
            }
            return count;
        }

        public static int Kill(object id)
        {
            return tweens.RemoveAll(tween => Equals(tween.id, id));
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        static void Update()
        {
            foreach (var tween in tweens.ToArray())
            {
                if (tween.isPlaying ? tween.Goto(tween.elapsed += Time.deltaTime) : tween.Gone)
                {
                    tweens.Remove(tween);
                }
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

        /// <summary>
        /// loops -1 repeats for ever.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }

        /// <summary>
        /// For a path tween: the target faces the point lookAhead (a fraction of the path) ahead.
        /// </summary>
        public static Tweener SetLookAt(this Tweener t, float lookAhead)
        {
            t.lookAhead = lookAhead;
            return t;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Insert(atPosition, t);
            return s;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Insert(s.duration, t);
            return s;
        }
    }
}
