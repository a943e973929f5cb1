// Stand-in for Unity's 2D physics: Collision2D (not the engine).
namespace UnityEngine
{
    /// <summary>
    /// What a collision message tells about the other side.
    /// </summary>
    public class Collision2D
    {
        internal Collision2D(Collider2D collider)
        {
            this.collider = collider;
            rigidbody = collider.attachedRigidbody;
        }

        public Collider2D collider { get; }
        public Rigidbody2D rigidbody { get; }
        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;
        public Transform transform => gameObject.transform;
    }
}
