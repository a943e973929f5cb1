// Stand-in for Unity's 2D physics: EdgeCollider2D (not the engine).
namespace UnityEngine
{
    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };

        internal override Shape2D[] Shapes()
        {
            // Unity keeps at least two points; here a single point gives no segments and an empty
            // array throws.
            var segments = new Shape2D[points.Length - 1];
            for (int i = 0; i < segments.Length; i++)
            {
                segments[i] = Shape2D.Segment(transform.TransformPoint(points[i] + offset), transform.TransformPoint(points[i + 1] + offset));
            }
            return segments;
        }
    }
}
