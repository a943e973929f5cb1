/*
 * Thrown javelin driven by a DOTween path. MovePath waits out the given delay, enables one of two
 * colliders according to direction, and follows the path, returning to the Lean pool when the path
 * ends. ToStop lists 坏人 and 好人 as non-targets and turns the javelin into a falling physics body
 * that is destroyed half a second later. ToAttack kills any 坏人 that implements IDeath.
 */
using DG.Tweening;
using Lean.Pool;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JavelinCompont : ComponentBase
{
    public bool isstop = false;//字面意思
    public int resolution = 10;//产生的点个数。点个数一定时，跨越距离越大，线段越平滑。
    public float height = 3;//偏移的高度值，面向偏左偏右的视觉效果
    public LineRenderer lineRender;
    public Collider2D lifeC, RigetC;
    Vector3[] _path;
    Tween tween;
    private void Start()
    {
        componentTriggers.Add(new ToStop(this));
        componentTriggers.Add(new ToAttack(this));
    }
    public IEnumerator MovePath(Vector3[] path, bool dir, float time = 0)
    {
        yield return new WaitForSeconds(time);
        // When dir is true, lifeC is on and RigetC is off, and the reverse when dir is false, so
        // exactly one is active per flight.
        lifeC.enabled = dir;
        RigetC.enabled = !dir;
        // Each javelin's tween has the javelin as its id, so StopMove pauses this javelin alone.
        transform.DOPath(path, 1, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(0).SetId(this).SetEase(Ease.Linear).OnComplete(() =>
        {
            // At the end of the path the object goes back to the Lean pool rather than being
            // destroyed.
            LeanPool.Despawn(gameObject);
        });
    }

    public void StopMove()
    {
        DOTween.Pause(this);
        // With the path paused, gravity 1 and a solid collider let the javelin drop. It is then
        // destroyed, not despawned, after 0.5 seconds.
        GetComponent<Rigidbody2D>().gravityScale = 1;
        GetComponent<Collider2D>().isTrigger = false;
        Destroy(gameObject, 0.5f);
    }
    /// <summary>
    /// 止步不前触发
    /// </summary>
    public class ToStop : ComponentTrigger
    {
        public ToStop(ComponentBase component) : base(component)
        {
        }

        public override bool canORno => false;

        public override List<ComponentEnum> targetComponent => new List<ComponentEnum>();

        /// <summary>
        /// Players and enemies are excluded here, and ToAttack handles 坏人.
        /// </summary>
        public override List<ComponentEnum> NotargetComponent => new List<ComponentEnum>() { ComponentEnum.坏人,ComponentEnum.好人};

        public override TriggerEnmu GetTriggerEnmu()
        {
            return TriggerEnmu.Trigger;
        }

        public override void OneselfEvent()
        {
            (BindComponent as JavelinCompont).StopMove();
        }

        public override void TargetEvent(ComponentBase component)
        {
        }
    }
    /// <summary>
    /// 碰到坏人时杀死他
    /// </summary>
    public class ToAttack : ComponentTrigger
    {
        public ToAttack(ComponentBase component) : base(component)
        {
        }

        public override List<ComponentEnum> targetComponent => new List<ComponentEnum> { ComponentEnum.坏人};
        public override TriggerEnmu GetTriggerEnmu()
        {
            return TriggerEnmu.Trigger;
        }

        public override void OneselfEvent()
        {
        }

        /// <summary>
        /// An enemy that does not implement IDeath is ignored through the null-conditional call.
        /// </summary>
        public override void TargetEvent(ComponentBase component)
        {
            (component as IDeath)?.Death();
        }
    }
}
