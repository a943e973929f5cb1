// Stand-in for Unity's Rigidbody, ForceMode and BoxCollider (3D; not the engine): forces and torques integrated in the fixed step, no collisions.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;
        public float maxAngularVelocity = 7f;
        [System.NonSerialized] public Vector3 velocity;
        [System.NonSerialized] public Vector3 angularVelocity;
        private Vector3 acceleration, velocityChange, angularAcceleration, angularVelocityChange;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            Add(ref acceleration, ref velocityChange, force, mode);
        }

        /// <summary>
        /// The torque is in local axes; the body's inertia is taken as its mass about every axis.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            Add(ref angularAcceleration, ref angularVelocityChange, transform.TransformDirection(torque), mode);
        }

        private void Add(ref Vector3 perSecond, ref Vector3 once, Vector3 value, ForceMode mode)
        {
            if (mode == ForceMode.Force)
            {
                perSecond += value / mass;
            }
            else if (mode == ForceMode.Acceleration)
            {
                perSecond += value;
            }
            else if (mode == ForceMode.Impulse)
            {
                once += value / mass;
            }
            else
            {
                once += value;
            }
        }

        /// <summary>
        /// One fixed step for every Rigidbody of the active objects; EngineLoop calls it after Physics2D.Simulate.
        /// </summary>
        public static void Integrate(float step)
        {
            foreach (var body in FindObjectsOfType<Rigidbody>())
            {
                if (!body.isKinematic)
                {
                    body.Step(step);
                }
                body.acceleration = body.velocityChange = body.angularAcceleration = body.angularVelocityChange = Vector3.zero;
            }
        }

        private void Step(float step)
        {
            velocity += (acceleration + (useGravity ? new Vector3(0f, -9.81f, 0f) : Vector3.zero)) * step + velocityChange;
            angularVelocity = Vector3.ClampMagnitude(angularVelocity + angularAcceleration * step + angularVelocityChange, maxAngularVelocity);
            transform.position += velocity * step;
            if (angularVelocity != Vector3.zero)
            {
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * step * Mathf.Rad2Deg, angularVelocity.normalized) * transform.rotation;
            }
        }
    }

    public class BoxCollider : Component
    {
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }
}
