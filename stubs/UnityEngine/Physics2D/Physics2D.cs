// Stand-in for Unity's 2D physics: Physics2D queries and the fixed step (not the engine).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static bool queriesStartInColliders = true;
        /// <summary>
        /// Gravity is fixed here, while Unity's Physics2D.gravity has the same default but can be
        /// set in the project and at run time.
        /// </summary>
        static readonly Vector2 gravity = new Vector2(0, -9.81f);
        const float contactOffset = 0.01f;
        static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        static Physics2D()
        {
            EngineLoop.Resetting += () =>
            {
                queriesStartInColliders = true;
                contacts.Clear();
            };
        }

        /// <summary>
        /// The enabled colliders of active objects on the layers of the mask.
        /// </summary>
        internal static List<Collider2D> Colliders(int layerMask)
        {
            var list = new List<Collider2D>();
            foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>())
            {
                if (collider.enabled && (layerMask & (1 << collider.gameObject.layer)) != 0)
                {
                    list.Add(collider);
                }
            }
            return list;
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit2D[] hits = LinecastAll(start, end, layerMask);
            return hits.Length > 0 ? hits[0] : new RaycastHit2D();
        }

        /// <summary>
        /// One hit for each collider that the line from start to end enters, nearest first.
        /// </summary>
        public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit2D>();
            Vector2 line = end - start;
            foreach (Collider2D collider in Colliders(layerMask))
            {
                if (!queriesStartInColliders && collider.Contains(start))
                {
                    continue;
                }
                float nearest = 2;
                foreach (Shape2D shape in collider.Shapes())
                {
                    float t = shape.Cast(start, end);
                    if (t >= 0 && t < nearest)
                    {
                        nearest = t;
                    }
                }
                if (nearest <= 1)
                {
                    hits.Add(new RaycastHit2D(collider, start + line * nearest, line.magnitude * nearest));
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask = DefaultRaycastLayers)
        {
            return LinecastAll(origin, origin + direction.normalized * distance, layerMask);
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            Shape2D[] circle = { Shape2D.Circle(point, radius) };
            return Colliders(layerMask).FindAll(collider => Shape2D.Overlap(collider.Shapes(), circle, 0)).ToArray();
        }

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
        {
            return Colliders(layerMask).Find(collider => collider.Contains(point));
        }

        /// <summary>
        /// One fixed step: bodies fall and move, dynamic ones are pushed out of solid colliders, then
        /// the contact messages go out.
        /// </summary>
        public static void Simulate(float step)
        {
            List<Collider2D> colliders = Colliders(-1);
            var bodies = new List<Rigidbody2D>(Object.FindObjectsOfType<Rigidbody2D>());
            foreach (Rigidbody2D body in bodies)
            {
                if (!body.isKinematic)
                {
                    body.velocity += (gravity * body.gravityScale + body.force / body.mass) * step;
                }
                body.force = Vector2.zero;
                body.transform.position += (Vector3)(body.velocity * step);
            }
            foreach (Rigidbody2D body in bodies)
            {
                if (!body.isKinematic)
                {
                    PushOut(body, colliders);
                }
            }

            var bodyOf = colliders.ConvertAll(collider => collider.attachedRigidbody);
            var shapes = colliders.ConvertAll(collider => collider.Shapes());
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            var enters = new List<(Collider2D, Collider2D, bool)>();
            var stays = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // A kinematic body still gets collision messages here against a collider
                    // without a rigidbody or against another kinematic body, while Unity by
                    // default sends none for such pairs unless full kinematic contacts are turned
                    // on.
                    if (bodyOf[i] == bodyOf[j] || !Shape2D.Overlap(shapes[i], shapes[j], contactOffset))
                    {
                        continue;
                    }
                    Collider2D a = colliders[i], b = colliders[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    now[(a, b)] = trigger;
                    if ((contacts.TryGetValue((a, b), out bool was) || contacts.TryGetValue((b, a), out was)) && was == trigger)
                    {
                        if (!trigger)
                        {
                            stays.Add((a, b));
                        }
                    }
                    else
                    {
                        enters.Add((a, b, trigger));
                    }
                }
            }
            // Only the Enter messages and OnCollisionStay2D go out. Unlike Unity, no
            // OnTriggerStay2D, OnCollisionExit2D or OnTriggerExit2D is sent, so a pair that stops
            // touching just leaves contacts with no message.
            contacts = now;
            foreach ((Collider2D a, Collider2D b, bool trigger) in enters)
            {
                string message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
                Send(a, b, message, trigger);
                Send(b, a, message, trigger);
            }
            foreach ((Collider2D a, Collider2D b) in stays)
            {
                Send(a, b, "OnCollisionStay2D", false);
                Send(b, a, "OnCollisionStay2D", false);
            }
        }

        static void PushOut(Rigidbody2D body, List<Collider2D> colliders)
        {
            foreach (Collider2D own in colliders)
            {
                if (own.isTrigger || own.attachedRigidbody != body)
                {
                    continue;
                }
                foreach (Collider2D other in colliders)
                {
                    if (other.isTrigger || other.attachedRigidbody == body)
                    {
                        continue;
                    }
                    foreach (Shape2D a in own.Shapes())
                    {
                        foreach (Shape2D b in other.Shapes())
                        {
                            if (Shape2D.Separate(a, b, 0, out Vector2 push, out float depth) && depth > 0)
                            {
                                body.transform.position += (Vector3)push;
                                Vector2 normal = push.normalized;
                                float into = Vector2.Dot(body.velocity, normal);
                                if (into < 0)
                                {
                                    body.velocity -= normal * into;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unity sends a contact message to the collider's object and to its rigidbody's object.
        /// </summary>
        static void Send(Collider2D self, Collider2D other, string message, bool trigger)
        {
            object value = trigger ? other : new Collision2D(other);
            self.gameObject.SendMessage(message, value);
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject)
            {
                body.gameObject.SendMessage(message, value);
            }
        }
    }
}
