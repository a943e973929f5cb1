/*
 * Platform that stays still until something collides with it, then moves each frame by moveSpeed
 * along x and yMoveSpeed along y. After each step it casts a short line from each point in
 * moveLinecastPoints along its travel axis; when any line hits the soil layer, both speeds flip
 * sign, so the platform bounces between obstacles. Death destroys the whole platform.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpDownPlatformComponent : MoveAttackCompontBase
{
    //是不是左右运动
    public bool IsZuoYou = true;
    //垂直运动
    public float YMoveSpeed;
    /// <summary>
    /// Runtime copy of YMoveSpeed that gets its sign flipped, so the inspector value stays as set.
    /// </summary>
    float yMoveSpeed;

    public float moveLoseDisUp = 1;
    public float moveLoseDisDown = 1;
    //移动停止点
    public List<Transform> moveLinecastPoints;
    //是否移动
    public bool ismove = false;

    protected override void Start()
    {
        base.Start();
        // moveSpeed comes from the base class; only the vertical speed is copied here.
        yMoveSpeed = YMoveSpeed;
    }

    public override void CollisionEnter()
    {
        base.CollisionEnter();
        // ismove is never cleared here, so once started the platform keeps moving.
        ismove = true;
    }

    public override void Death()
    {
        Destroy(gameObject);
    }

    protected override void Move()
    {
        Vector3 pos = transform.position;

        pos = new Vector3(
            transform.position.x + moveSpeed * Time.deltaTime,
            transform.position.y + yMoveSpeed * Time.deltaTime, transform.position.z);
        transform.position = pos;

        if (!TurnLinecast(false))
        {
            // Both signs flip together, so the platform runs back along the same path.
            moveSpeed *= -1;
            yMoveSpeed *= -1;
            Debug.Log("转向了");
        }
    }
    protected override bool MoveJudge()
    {
        return ismove;
    }
    Vector3 GetDir()
    {
        // IsZuoYou picks the probe axis: transform.right when true, transform.up when false.
        if (IsZuoYou == false)
        {
            return transform.up;
        }
        else
        {
            return transform.right;
        }
    }
    bool TurnLinecast(Vector3 point, Vector3 direction)
    {
        // True when the line from point to the given end point hits nothing on the soil layer.
        return Physics2D.Linecast(point, direction, LayerMask.GetMask("soil")).collider == null;
    }
    bool TurnLinecast(Vector3 point, bool two = true)
    {
        if (two)
        {
            // Two-sided check along transform.right, moveLoseDisUp each way; true if either side
            // is clear.
            return TurnLinecast(point, point + transform.right * moveLoseDisUp)
            || TurnLinecast(point, point - transform.right * moveLoseDisUp);
        }
        else
        {
            // One-sided check along GetDir: it reaches back by moveLoseDisDown if either speed is
            // negative, otherwise forward by moveLoseDisUp. With moveSpeed -2, moveLoseDisDown 1
            // and IsZuoYou true, it probes one unit to the left.
            return TurnLinecast(point, point + GetDir()
            * ((moveSpeed < 0 || yMoveSpeed < 0) ? moveLoseDisDown * -1 : moveLoseDisUp));
        }
    }
    bool TurnLinecast(bool two = true)
    {
        // Each point must be clear, and the first blocked one returns false; with an empty list it
        // returns true, so the platform never turns.
        for (int i = 0; i < moveLinecastPoints.Count; i++)
        {
            if (!TurnLinecast(moveLinecastPoints[i].position, two))
            {
                return false;
            }
        }

        return true;
    }
    void OnDrawGizmos()
    {
        // Draws the forward and backward probe for the first point only.
        Gizmos.DrawLine(moveLinecastPoints[0].position,
        moveLinecastPoints[0].position + GetDir() * moveLoseDisUp);
        Gizmos.DrawLine(moveLinecastPoints[0].position,
        moveLinecastPoints[0].position + GetDir() * moveLoseDisDown * -1);
    }
}
