// Stand-in for Unity's 2D physics: Rigidbody2D (not the engine).
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public float mass = 1;
        /// <summary>
        /// isKinematic here is a bare flag that only stops AddForce.
        /// </summary>
        public bool isKinematic;
        internal Vector2 force;

        public Vector2 velocity { get; set; }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (isKinematic)
            {
                return;
            }
            if (mode == ForceMode2D.Impulse)
            {
                velocity += force / mass;
            }
            else
            {
                this.force += force;
            }
        }
    }
}
