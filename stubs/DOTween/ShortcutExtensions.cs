// Stand-in for DOTween's shortcut extensions on Transform, RectTransform and CanvasGroup (not the plug-in).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () =>
            {
                var a = t.position;
                return p => t.position = a + (endValue - a) * p;
            });
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration)
        {
            return Axis(t, endValue, duration, () => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z));
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return Axis(t, endValue, duration, () => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z));
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return Axis(t, endValue, duration, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z));
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () =>
            {
                var a = t.localScale;
                return p => t.localScale = a + (endValue - a) * p;
            });
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            return Axis(t, endValue, duration, () => t.localScale.y, y => t.localScale = new Vector3(t.localScale.x, y, t.localScale.z));
        }

        /// <summary>
        /// Turns each Euler angle the short way round to endValue (RotateMode.Fast).
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () =>
            {
                var a = t.eulerAngles;
                var d = endValue - a;
                d = new Vector3(Shortest(d.x), Shortest(d.y), Shortest(d.z));
                return p =>
                {
                    var v = a + d * p;
                    t.rotation = Quaternion.Euler(v.x, v.y, v.z);
                };
            });
        }

        /// <summary>
        /// Moves from the start position through the waypoints at an even speed; CatmullRom makes a
        /// curve of resolution steps between each two waypoints.
        /// </summary>
        public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            // The pathMode argument is never read in this stub. DOTween uses it to choose how a
            // look-at target is oriented, for example as 3D, top-down 2D or side-on 2D.
            Tweener tweener = null;
            tweener = To(t, duration, () =>
            {
                var points = new List<Vector3> { t.position };
                points.AddRange(path);
                if (pathType == PathType.CatmullRom)
                {
                    points = CatmullRom(points, resolution);
                }
                var length = new float[points.Count];
                for (int i = 1; i < points.Count; i++)
                {
                    length[i] = length[i - 1] + Vector3.Distance(points[i - 1], points[i]);
                }
                return p =>
                {
                    var position = PointAt(points, length, p);
                    if (tweener.lookAhead >= 0)
                    {
                        var d = PointAt(points, length, p + Math.Max(tweener.lookAhead, 0.0001f)) - position;
                        float m = d.magnitude;
                        if (m > 0)
                        {
                            const float deg = 180 / MathF.PI;
                            t.rotation = Quaternion.Euler(-MathF.Asin(d.y / m) * deg, MathF.Atan2(d.x, d.z) * deg, 0);
                        }
                    }
                    t.position = position;
                };
            });
            return tweener;
        }

        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration)
        {
            return To(t, duration, () =>
            {
                var a = t.sizeDelta;
                return p => t.sizeDelta = a + (endValue - a) * p;
            });
        }

        public static Tweener DOFade(this CanvasGroup c, float endValue, float duration)
        {
            return Axis(c, endValue, duration, () => c.alpha, a => c.alpha = a);
        }

        /// <summary>
        /// Tweens one float (an axis of a vector, or an alpha) and leaves the rest as it is each frame.
        /// </summary>
        static Tweener Axis(UnityEngine.Object target, float endValue, float duration, Func<float> get, Action<float> set)
        {
            return To(target, duration, () =>
            {
                float a = get();
                return p => set(a + (endValue - a) * p);
            });
        }

        static Tweener To(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            return DOTween.Add(new Tweener(target, duration, begin));
        }

        static float Shortest(float angle)
        {
            angle %= 360;
            return angle > 180 ? angle - 360 : angle < -180 ? angle + 360 : angle;
        }

        static Vector3 PointAt(List<Vector3> points, float[] length, float p)
        {
            float d = Math.Clamp(p, 0, 1) * length[length.Length - 1];
            int i = 1;
            while (i < length.Length - 1 && length[i] < d)
            {
                i++;
            }
            float segment = length[i] - length[i - 1];
            return segment > 0 ? points[i - 1] + (points[i] - points[i - 1]) * ((d - length[i - 1]) / segment) : points[i];
        }

        static List<Vector3> CatmullRom(List<Vector3> w, int resolution)
        {
            var result = new List<Vector3> { w[0] };
            for (int i = 0; i < w.Count - 1; i++)
            {
                Vector3 a = w[Math.Max(i - 1, 0)], b = w[i], c = w[i + 1], d = w[Math.Min(i + 2, w.Count - 1)];
                for (int k = 1; k <= resolution; k++)
                {
                    float s = (float)k / resolution;
                    result.Add((b * 2 + (c - a) * s + (a * 2 - b * 5 + c * 4 - d) * (s * s) + (b * 3 - c * 3 + d - a) * (s * s * s)) * 0.5f);
                }
            }
            return result;
        }
    }
}
