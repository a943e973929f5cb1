/*
 * Abstract base for moving actors. Update does nothing once IsDes is set and waits 0.5 s after
 * start; after that, if both 是否可以移动 and CanMove hold, it asks MoveJudge whether to call Move or
 * StopMoveUpdate. LineMove walks along world x, probing with linecasts from moveLinecastPoints,
 * and reverses speed and turns 180 degrees at blockers or, optionally, at gaps. Its Death runs
 * once: it plays effects, moves the object to the 死亡 layer that the linecasts ignore, destroys it
 * after 2 s and calls Dispose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Lean.Pool;
public abstract class MoveAttackCompontBase : ComponentBase, IDeath
{
    public float attackInterval;
    private float indexAttackInterval;
    private float timeIndex;
    [HideInInspector]
    public Animator ani;
    protected Rigidbody2D rig;
    public bool IsDes { get; set; }
    public bool 是否可以移动 = true;
    public float moveSpeed = 1f;
    [HideInInspector]
    public bool CanMove = true;
    protected abstract bool MoveJudge();
    protected abstract void Move();
    public abstract void Death();
    protected virtual void Start()
    {
        ani = GetComponentInChildren<Animator>();
        rig = GetComponent<Rigidbody2D>();
    }
    protected virtual void Update()
    {
        if (IsDes)
        {
            return;
        }
        // timeIndex only grows, so the 0.5 s delay applies once after spawn, not after each stop.
        timeIndex += Time.deltaTime;
        if (是否可以移动 && timeIndex > 0.5f && CanMove)
        {
            if (MoveJudge())
            {
                Move();
                return;
            }
            StopMoveUpdate();
            return;
        }
        // Reached when movement is switched off or still delayed. Walk is cleared here, whereas a
        // failed MoveJudge only calls StopMoveUpdate.
        ani?.SetBool("walk", false);
        StopMoveUpdate();
    }
    protected virtual void MoveUpdate()
    {
    }
    protected virtual void StopMoveUpdate()
    {
    }
}
/// <summary>
/// Walks along x at moveSpeed, facing -transform.right, and turns when it reaches a wall, a brick or
/// iron, or, if enabled, the edge of a gap.
/// </summary>
public class LineMove : MoveAttackCompontBase
{
    public  List<Transform> moveLinecastPoints = new List<Transform>();
    /// <summary>
    /// 代表射线从单点左右两边发射
    /// </summary>
    [Range(1, 10)]
    public float moveLoseDis = 1;

    public float 转向判断的距离 = 1;
    Quaternion lastQ = Quaternion.identity;
    public  bool 碰到坑是否转向;
    public  Collider2D 碰到坑是否转向用的点;
    public bool 掉落时是否需要移动;
    //碰到什么触发组件了需要转向
    public List<ComponentEnum> VeerTriggerList = new List<ComponentEnum>()
        {
            ComponentEnum.砖块,
            ComponentEnum.铁块,
            ComponentEnum.墙,
        };
    private Collider2D 脚下腾空范围;
    protected override void Start()
    {
        base.Start();
        // Optional child collider; when it is absent, MoveJudge falls back to the circle check.
        脚下腾空范围 = transform.Find("腾空判断")?.GetComponent<Collider2D>();
    }
    protected override void Move()
    {

        // Keeps the linecasts below from hitting the actor's own collider where they start.
        Physics2D.queriesStartInColliders = false;
        // Passes when every probe point has at least one clear side within moveLoseDis; otherwise
        // the actor stands still this frame.
        if (TurnLinecast(true))
        {
            // The model's world rotation changes when the whole actor turns, so on the next frame
            // AniVeer snaps it to face +90 or -90 degrees by the sign of moveSpeed.
            if (lastQ != ani.transform.rotation)
            {
                AniVeer();
            }
            lastQ = ani.transform.rotation;

            var tran = transform.position;
            // Moves in world x, so the direction comes only from the sign of moveSpeed; for
            // example, speed -1 with deltaTime 0.02 shifts x by -0.02.
            tran = new Vector2(tran.x + moveSpeed * Time.deltaTime, tran.y);
            transform.position = tran;
            // A blocker within the turn distance ahead of the actor flips its speed and turns it 180
            // degrees about y.
            if (!TurnLinecast(false))
            {
                moveSpeed *= -1;
                transform.RotateAround(transform.position, Vector3.up, 180);
            }
            if (碰到坑是否转向)
            {
                Collider2D[] ca = new Collider2D[20];
                碰到坑是否转向用的点.OverlapCollider(new ContactFilter2D(), ca);
                // Finding no listed ground under the gap probe counts as a gap. The turn also
                // needs the actor to be more than 1 unit from the last gap turn, so it doesn't
                // flip every frame while over the edge.
                if (!ComponentTool.IsComponentEnum(ca, VeerTriggerList))
                {
                    if (Vector3.Distance(LateKengRotPoint, transform.position) > 判断碰到坑转向的最小距离)
                    {
                        LateKengRotPoint = transform.position;
                        moveSpeed *= -1;
                        transform.RotateAround(transform.position, Vector3.up, 180);
                    }
                }
            }
            MoveUpdate();
        }
        else
        {
            StopMoveUpdate();
        }
    }
    protected virtual void AniVeer()
    {
        ani.transform.rotation = Quaternion.Euler(0, moveSpeed > 0 ? 90 : -90, 0);
    }
    protected override void MoveUpdate()
    {
    }
    protected override void StopMoveUpdate()
    {
    }
    protected bool TurnLinecast(Vector3 point, Vector3 direction)
    {
        // Uses the first hit only and ignores the 死亡 and debris layers; true means that hit is not
        // one of VeerTriggerList.
        return !ComponentTool.IsComponentEnum(
            Physics2D.Linecast(point , direction, ~(LayerMask.GetMask("死亡") | LayerMask.GetMask("debris")))
            , VeerTriggerList);
    }
    /// <summary>
    /// 射线探测 只是探测
    /// </summary>
    /// <param name="point"></param>
    /// <param name="isshuang"></param>
    /// <returns></returns>
    protected bool TurnLinecast(Vector3 point, bool isshuang = true)
    {

        if (isshuang)
        {
            // The two-sided probe passes if either side is clear.
            return TurnLinecast(point, point + transform.right * moveLoseDis) || TurnLinecast(point, point - transform.right * moveLoseDis); 
        }
        // The one-sided probe looks along -transform.right, the facing direction, for 转向判断的距离.
        return TurnLinecast(point, point - transform.right * 转向判断的距离);
    }
    /// <summary>
    /// 射线探测 只是探测
    /// </summary>
    /// <param name="isshuang"></param>
    /// <returns></returns>
    protected bool TurnLinecast(bool isshuang = true)
    {
        // Fails at the first blocked point; an empty list always passes.
        for (int i = 0; i < moveLinecastPoints.Count; i++)
        {
            if (!TurnLinecast(moveLinecastPoints[i].position, isshuang))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 掉落时是否需要移动判断
    /// </summary>
    /// <returns></returns>
    protected override bool MoveJudge()
    {
        Collider2D[] ca = new Collider2D[10]; 
        var v = Physics2D.OverlapCircleAll(transform.position, 脚下腾空判断范围);
        // With the child collider, up to 10 overlaps including triggers are checked, and only the
        // listed blocker types count as ground.
        if (脚下腾空范围 != null)
        {
            脚下腾空范围.OverlapCollider(new ContactFilter2D() { useTriggers = true }, ca);
            return ComponentTool.IsComponentEnum(ca, VeerTriggerList);
        }
        return ComponentTool.IsComponentEnum(v,VeerTriggerList);

    }
    public float 脚下腾空判断范围 = 0.3f;
    bool Istengkong = true;

    private void OnCollisionStay2D(Collision2D collision)
    {
        Istengkong = ComponentTool.IsComponentEnum(collision, new List<ComponentEnum>()
        {
            ComponentEnum.砖块,
            ComponentEnum.地板,
            ComponentEnum.铁块,
            ComponentEnum.木条
        });
        Debug.Log("能不能移动" + Istengkong);
    }
    Vector3 LateKengRotPoint = Vector3.zero;
    float 判断碰到坑转向的最小距离 = 1f;
    public override void Death()
    {
        // The IsDes check makes Death run once and also stops Update from moving the body during
        // its 2 s before destruction.
        if (!IsDes)
        {
            IsDes = true;
            ani?.SetTrigger("die");
            Instantiate(Resources.Load<GameObject>("texiao/喷血特效"), transform).transform.localPosition = new Vector3(0, 0, -1);
            // Switching to 死亡 hides the body from every mover's linecasts.
            gameObject.layer = LayerMask.NameToLayer("死亡");
            Destroy(gameObject, 2);
            IsDes = true;
            Dispose();
        }
    }
    protected virtual void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        for (int i = 0; i < moveLinecastPoints.Count; i++)
        {
            Gizmos.DrawLine(moveLinecastPoints[i].position - transform.right * moveLoseDis, moveLinecastPoints[i].position + transform.right * moveLoseDis);
        }
        Gizmos.DrawWireSphere(transform.position, 脚下腾空判断范围);
        Gizmos.color = Color.yellow;
        // Yellow marks the turn distance on the first point only; it is drawn both ways although
        // the check looks one way.
        if(moveLinecastPoints.Count > 0)
        {
            Gizmos.DrawLine(moveLinecastPoints[0].position - transform.right * 转向判断的距离, moveLinecastPoints[0].position + transform.right * 转向判断的距离);
        }
    }
}
