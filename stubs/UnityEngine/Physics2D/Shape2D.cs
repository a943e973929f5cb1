// Stand-in for Unity's 2D physics: the world shape of a collider piece (not the engine).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An axis-aligned box (4 corners, min first, max third), a circle (centre and radius) or a segment (2 ends).
    /// </summary>
    internal struct Shape2D
    {
        public Vector2[] v;
        public float r;

        public static Shape2D Box(Vector2 min, Vector2 max)
        {
            return new Shape2D { v = new[] { min, new Vector2(max.x, min.y), max, new Vector2(min.x, max.y) } };
        }

        public static Shape2D Circle(Vector2 centre, float radius)
        {
            return new Shape2D { v = new[] { centre }, r = radius };
        }

        public static Shape2D Segment(Vector2 a, Vector2 b)
        {
            return new Shape2D { v = new[] { a, b } };
        }

        public bool Contains(Vector2 p)
        {
            if (v.Length == 4)
            {
                return p.x >= v[0].x && p.x <= v[2].x && p.y >= v[0].y && p.y <= v[2].y;
            }
            return v.Length == 1 && (p - v[0]).sqrMagnitude <= r * r;
        }

        /// <summary>
        /// The fraction of the way from p to q where the line enters this shape (0 when p is inside), or -1.
        /// </summary>
        public float Cast(Vector2 p, Vector2 q)
        {
            Vector2 d = q - p;
            if (v.Length == 1)
            {
                Vector2 f = p - v[0];
                float c = f.sqrMagnitude - r * r;
                if (c <= 0)
                {
                    return 0;
                }
                float a = d.sqrMagnitude, b = Vector2.Dot(f, d), disc = b * b - a * c;
                float t = a == 0 || disc < 0 ? -1 : (-b - Mathf.Sqrt(disc)) / a;
                return t >= 0 && t <= 1 ? t : -1;
            }
            if (v.Length == 2)
            {
                Vector2 s = v[1] - v[0], w = v[0] - p;
                float den = Cross(d, s);
                if (den == 0)
                {
                    return -1;
                }
                float t = Cross(w, s) / den, u = Cross(w, d) / den;
                return t >= 0 && t <= 1 && u >= 0 && u <= 1 ? t : -1;
            }
            float t0 = 0, t1 = 1;
            return Slab(p.x, d.x, v[0].x, v[2].x, ref t0, ref t1) && Slab(p.y, d.y, v[0].y, v[2].y, ref t0, ref t1) ? t0 : -1;
        }

        static bool Slab(float o, float d, float lo, float hi, ref float t0, ref float t1)
        {
            if (Mathf.Abs(d) < 1e-9f)
            {
                return o >= lo && o <= hi;
            }
            float a = (lo - o) / d, b = (hi - o) / d;
            t0 = Mathf.Max(t0, Mathf.Min(a, b));
            t1 = Mathf.Min(t1, Mathf.Max(a, b));
            return t0 <= t1;
        }

        static float Cross(Vector2 a, Vector2 b)
        {
            return a.x * b.y - a.y * b.x;
        }

        void Project(Vector2 axis, out float min, out float max)
        {
            min = max = Vector2.Dot(v[0], axis);
            foreach (Vector2 p in v)
            {
                float d = Vector2.Dot(p, axis);
                min = Mathf.Min(min, d);
                max = Mathf.Max(max, d);
            }
            min -= r;
            max += r;
        }

        void AddAxes(List<Vector2> axes, Shape2D other)
        {
            if (v.Length == 1)
            {
                Vector2 near = other.v[0];
                foreach (Vector2 p in other.v)
                {
                    if ((p - v[0]).sqrMagnitude < (near - v[0]).sqrMagnitude)
                    {
                        near = p;
                    }
                }
                axes.Add(near == v[0] ? Vector2.up : (near - v[0]).normalized);
            }
            else if (v.Length == 2)
            {
                Vector2 e = (v[1] - v[0]).normalized;
                axes.Add(e);
                axes.Add(new Vector2(-e.y, e.x));
            }
            else
            {
                axes.Add(Vector2.right);
                axes.Add(Vector2.up);
            }
        }

        public static bool Overlap(Shape2D[] a, Shape2D[] b, float margin)
        {
            foreach (Shape2D x in a)
            {
                foreach (Shape2D y in b)
                {
                    if (Separate(x, y, margin, out _, out _))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Separating axes: true when a and b overlap or lie within margin; push moves a out of b
        /// along the axis of least overlap (its length is the depth, negative when only near).
        /// Two segments never meet, as in Box2D.
        /// </summary>
        public static bool Separate(Shape2D a, Shape2D b, float margin, out Vector2 push, out float depth)
        {
            push = Vector2.zero;
            depth = float.MaxValue;
            if (a.v.Length == 2 && b.v.Length == 2)
            {
                return false;
            }
            var axes = new List<Vector2>();
            a.AddAxes(axes, b);
            b.AddAxes(axes, a);
            foreach (Vector2 axis in axes)
            {
                a.Project(axis, out float minA, out float maxA);
                b.Project(axis, out float minB, out float maxB);
                float up = maxB - minA, down = maxA - minB;
                if (up < -margin || down < -margin)
                {
                    return false;
                }
                if (up < depth)
                {
                    depth = up;
                    push = axis * up;
                }
                if (down < depth)
                {
                    depth = down;
                    push = -axis * down;
                }
            }
            return true;
        }
    }
}
