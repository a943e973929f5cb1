// Stand-in for Unity's 2D physics: Ray2D (not the engine).
namespace UnityEngine
{
    public struct Ray2D
    {
        public Ray2D(Vector2 origin, Vector2 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector2 origin { get; set; }
        public Vector2 direction { get; set; }
    }
}
