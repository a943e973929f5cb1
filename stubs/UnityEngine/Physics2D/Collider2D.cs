// Stand-in for Unity's 2D physics: Collider2D (not the engine).
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Fills results with the colliders that overlap or touch this one and returns how many.
        /// </summary>
        public int OverlapCollider(ContactFilter2D contactFilter, Collider2D[] results)
        {
            int count = 0;
            if (!enabled || !gameObject.activeInHierarchy)
            {
                return 0;
            }
            foreach (Collider2D other in Physics2D.Colliders(-1))
            {
                if (count < results.Length && other != this && (contactFilter.useTriggers || !other.isTrigger) && Shape2D.Overlap(Shapes(), other.Shapes(), 0))
                {
                    results[count++] = other;
                }
            }
            return count;
        }

        internal abstract Shape2D[] Shapes();

        internal bool Contains(Vector2 point)
        {
            foreach (Shape2D s in Shapes())
            {
                if (s.Contains(point))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
