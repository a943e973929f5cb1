// Stand-in for Unity's 2D physics: CircleCollider2D (not the engine).
namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Shape2D[] Shapes()
        {
            Vector3 scale = transform.lossyScale;
            return new[] { Shape2D.Circle(transform.TransformPoint(offset), radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y))) };
        }
    }
}
