/*
 * Launches whatever influences it: the tan trigger plays at once, and 0.04 seconds later a sound
 * plays and the body is thrown along the spring's up axis.
 */
using UniRx;
using UnityEngine;

public class SpringComponent : ComponentBase
{
    //弹力
    public float 弹力 = 10;
    Animator animation;
    System.IDisposable timerStream;
    private void Start()
    {
        animation = GetComponent<Animator>();
    }
    public override void CollisionEnter()
    {
    }
    public override void InfluenceEnter(ComponentBase collision)
    {
        base.InfluenceEnter(collision);
        animation.SetTrigger("tan");
        timerStream = Observable.Timer(System.TimeSpan.FromSeconds(0.04f)).Subscribe(_ =>
        {
            AlveVioSingle<AudioManager>.Get.PlaySound("弹簧1");
            // Velocity is replaced, not added: with 弹力 10 and an unrotated spring, the body leaves
            // at (0, 10).
            collision.GetComponent<Rigidbody2D>().velocity = transform.up * 弹力;
        });
    }

    private void OnDisable()
    {
        // Cancels a launch still waiting when the spring is disabled.
        timerStream?.Dispose();
    }
}
