/*
 * Spins a rigidbody about its local x axis with the arrow keys and passes its spin rate to a
 * renderer's material as a motion amount.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;
    public Renderer motionVectorRenderer;

    Rigidbody m_Rigidbody;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // Raises the spin cap above Unity's default of 7 radians per second.
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f, 0f, 0f) * acceleration, ForceMode.Acceleration);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3( 1f, 0f, 0f) * acceleration, ForceMode.Acceleration);
        }

        // For example, an angular x of -30 gives 0.3, which the clamp below limits to 0.25.
        var vel = -m_Rigidbody.angularVelocity.x / 100f;
        if (motionVectorRenderer)
        {
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(vel, -0.25f, 0.25f));
        }
    }

    /// <summary>
    /// Caches the shader property ID so each frame sets it without a string lookup.
    /// </summary>
    static class Uniforms
    {
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }
}
