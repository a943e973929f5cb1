// Stand-in for Unity's 2D physics: BoxCollider2D (not the engine).
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Shape2D[] Shapes()
        {
            Vector2 centre = transform.TransformPoint(offset);
            Vector3 scale = transform.lossyScale;
            Vector2 half = new Vector2(size.x * Mathf.Abs(scale.x), size.y * Mathf.Abs(scale.y)) * 0.5f;
            // In Unity the box turns with the object's rotation; here only the centre and the
            // scale come from the transform.
            return new[] { Shape2D.Box(centre - half, centre + half) };
        }
    }
}
