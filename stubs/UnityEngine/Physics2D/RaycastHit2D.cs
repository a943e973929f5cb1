// Stand-in for Unity's 2D physics: RaycastHit2D (not the engine).
namespace UnityEngine
{
    /// <summary>
    /// Only collider, point and distance are kept; Unity's also gives normal and fraction.
    /// </summary>
    public struct RaycastHit2D
    {
        internal RaycastHit2D(Collider2D collider, Vector2 point, float distance)
        {
            this.collider = collider;
            this.point = point;
            this.distance = distance;
        }

        public Collider2D collider { get; }
        public Vector2 point { get; }
        public float distance { get; }

        public Transform transform
        {
            get
            {
                if (collider == null)
                {
                    return null;
                }
                Rigidbody2D body = collider.attachedRigidbody;
                return body != null ? body.transform : collider.transform;
            }
        }
    }
}
