/*
 * Shakes a transform around its starting local position while the shared static shakeDuration and
 * shakeAmount are positive. Other scripts start a shake by setting those statics, and both decay
 * each frame by deltaTime times decreaseFactor.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public static float shakeDuration = 0f;
    public static float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    public Transform camTransform;
    private Vector3 originalPos;


    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;

        }
    }

    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            shakeDuration -= Time.deltaTime * decreaseFactor;
        }

        // The shake ends when shakeAmount reaches zero, whatever shakeDuration is left. With 0.7
        // and a factor of 1 this takes about 0.7 seconds, and then the position snaps back.
        if (shakeAmount>0)
        {
            shakeAmount -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shakeAmount = 0.0f;
            shakeDuration = 0;
            camTransform.localPosition = originalPos;
        }
    }
}
