using DG.Tweening;
using UnityEngine;

public class TriggerDownPlatformComponent : ComponentBase
{
    public Transform TargetPoint;

    bool canMove;

    /// <summary>
    /// Each collision kills the running tween and starts another. Duration is distance/2, so the
    /// platform moves at 2 units per second.
    /// </summary>
    public override void CollisionEnter()
    {
        base.CollisionEnter();
        canMove = true;

        DOTween.Kill(this);
        transform.DOMove(TargetPoint.position,
         Vector3.Distance(TargetPoint.position, transform.position) / 2).SetId(this);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(TargetPoint.position, 0.3f);
    }
}
