/*
 * Spreads water cell by cell: once its sprite has grown in, each WaterComponent checks its four
 * probes on each physics step, in the order up, down, left, right. A direction where
 * ComponentTool.IsComponentEnum reports no match among the probe's overlaps gets a new cell from
 * the 上水 prefab. The cell is turned to face that way and parented under 水父物体, unless its target
 * spot is already in the shared WaterPoints list. A cell handles each direction at most once, but
 * a blocked direction is retried on each step, so it can still spread once the probe clears.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class WaterPoints
{
    /// <summary>
    /// Static list of spots already claimed by a cell, shared by every WaterComponent; HavePoint
    /// matches against it within 0.2.
    /// </summary>
    public static List<Vector3> ReferrerPoint = new List<Vector3>();
}
public class WaterComponent : ComponentBase
{
    public float speed = 0.1f;

    /// <summary>
    /// Stays false until the start-up scale tween ends, so a cell does not spread before its sprite
    /// has grown.
    /// </summary>
    bool isUp;

    public List<Transform> Points;

    public List<Sprite> sprites;

    /// <summary>
    /// One flag per direction; once set, this cell never checks that direction again.
    /// </summary>
    bool up;
    bool down;
    bool lift;
    bool right;

    //物体碰撞检测组件
    public ContactFilter2D ss;
    void Start()
    {
        // A spawned cell arrives with its sprite y scale at 0.01, set by the spawner before this
        // Start runs, so the tween grows it to 1.1 in a tenth of a second.
        transform.Find("waterSprite").DOScale(new Vector3(1.1f, 1.1f, 1), 0.1f).OnComplete(() =>
          {
              isUp = true;
          }).SetEase(Ease.Linear);

        // Needs a scene object named 水父物体; spawning parents new cells under it as well.
        Debug.Log(GameObject.Find("水父物体").transform.childCount);
    }

    void FixedUpdate()
    {
        // Spreading runs in FixedUpdate, so it follows the physics step: each call either spawns
        // one cell or closes one direction, or ends with nothing to do.
        if (isUp)
        {
            IsCanUp();
        }
    }
    void IsCanUp()
    {
        //向上
        if (!up)
        {
            // The overlap fills a fixed 20-slot buffer, so any overlaps past 20 are dropped and
            // unused slots stay null.
            Collider2D[] collider2Ds = new Collider2D[20];
            Points[0].GetComponent<Collider2D>().OverlapCollider(ss, collider2Ds);
            // On a match the flag stays false: the next direction is tried in the same call, and
            // this one is retried on the next step.
            if (!ComponentTool.IsComponentEnum(collider2Ds, CanTriggerEnum, gameObject))
            {
                Debug.Log("判断的位置" + (Points[0].position + new Vector3(0, 1, 0)).ToString());
                // A point within 0.2 of one already claimed is water already, so this direction is
                // done and the next step tries the next one.
                if (HavePoint(Points[0].position + new Vector3(0, 1, 0)))
                {
                    up = true;
                    return;
                }
                // The spot is claimed before the cell exists, so a later check of the same spot
                // sees it as taken.
                WaterPoints.ReferrerPoint.Add(Points[0].position + new Vector3(0, 1, 0));
                Debug.Log("存进去的位置" + (Points[0].position + new Vector3(0, 1, 0)).ToString());

                //新生成一个方向
                var waterCreate = GameObject.Instantiate(Resources.Load<GameObject>("上水"));
                // The new cell starts at the probe point, not at the claimed spot one unit away.
                waterCreate.transform.position = Points[0].position;
                waterCreate.transform.localEulerAngles = new Vector3(0, 0, 0);
                waterCreate.transform.SetParent(GameObject.Find("水父物体").transform);
                // SetLoop(1) keeps the child order as it is, since an up cell is not rotated.
                waterCreate.GetComponent<WaterComponent>().SetLoop(1);
                // Squashed to 0.01 so the new cell's own Start tween grows it out from the probe.
                waterCreate.transform.Find("waterSprite").localScale = new Vector3(1, 0.01f, 1);
                up = true;
                return;
            }
        }

        if (!down)
        {
            Collider2D[] collider2Ds = new Collider2D[20];
            Points[1].GetComponent<Collider2D>().OverlapCollider(ss, collider2Ds);
            if (!ComponentTool.IsComponentEnum(collider2Ds, CanTriggerEnum, gameObject))
            {
                // Each direction takes its claimed spot from Points[0] plus a unit offset, not
                // from its own probe; here that is one unit below Points[0].
                if (HavePoint(Points[0].position + new Vector3(0, -1, 0)))
                {
                    down = true;
                    return;
                }
                WaterPoints.ReferrerPoint.Add(Points[0].position + new Vector3(0, -1, 0));

                //新生成一个方向
                var waterCreate = GameObject.Instantiate(Resources.Load<GameObject>("上水"));
                waterCreate.transform.position = Points[1].position;
                // -180 about z points the cell down, and SetLoop(2) swaps the child roles to
                // match.
                waterCreate.transform.localEulerAngles = new Vector3(0, 0, -180);
                waterCreate.transform.SetParent(GameObject.Find("水父物体").transform);
                waterCreate.GetComponent<WaterComponent>().SetLoop(2);
                waterCreate.transform.Find("waterSprite").localScale = new Vector3(1, 0.01f, 1);

                down = true;
                return;
            }
        }

        if (!lift)
        {
            Collider2D[] collider2Ds = new Collider2D[20];
            Points[2].GetComponent<Collider2D>().OverlapCollider(ss, collider2Ds);

            var hit = Physics2D.Linecast(Points[2].position, Points[2].position - transform.right * 0.5f);

            if (!ComponentTool.IsComponentEnum(collider2Ds, CanTriggerEnum, gameObject))
            {
                Debug.Log("判断的位置" + (Points[0].position + new Vector3(-1, 0, 0)).ToString());
                if (HavePoint(Points[0].position + new Vector3(-1, 0, 0)))
                {
                    lift = true;
                    return;
                }
                WaterPoints.ReferrerPoint.Add(Points[0].position + new Vector3(-1, 0, 0));

                //新生成一个方向
                var waterCreate = GameObject.Instantiate(Resources.Load<GameObject>("上水"));
                waterCreate.transform.position = Points[2].position;
                // +90 about z turns local up into world left.
                waterCreate.transform.localEulerAngles = new Vector3(0, 0, 90);
                waterCreate.transform.SetParent(GameObject.Find("水父物体").transform);
                waterCreate.GetComponent<WaterComponent>().SetLoop(3);
                waterCreate.transform.Find("waterSprite").localScale = new Vector3(1, 0.01f, 1);
                lift = true;
                return;
            }
        }

        if (!right)
        {
            Collider2D[] collider2Ds = new Collider2D[20];
            Points[3].GetComponent<Collider2D>().OverlapCollider(ss, collider2Ds);
            if (!ComponentTool.IsComponentEnum(collider2Ds, CanTriggerEnum, gameObject))
            {
                if (HavePoint(Points[0].position + new Vector3(1, 0, 0)))
                {
                    right = true;
                    return;
                }
                WaterPoints.ReferrerPoint.Add(Points[0].position + new Vector3(1, 0, 0));

                //新生成一个方向
                var waterCreate = GameObject.Instantiate(Resources.Load<GameObject>("上水"));
                waterCreate.transform.position = Points[3].position;
                // -90 about z turns local up into world right.
                waterCreate.transform.localEulerAngles = new Vector3(0, 0, -90);
                waterCreate.transform.SetParent(GameObject.Find("水父物体").transform);
                waterCreate.GetComponent<WaterComponent>().SetLoop(4);
                waterCreate.transform.Find("waterSprite").localScale = new Vector3(1, 0.01f, 1);
                right = true;
                return;
            }
        }
    }

    /// <summary>
    /// Reorders Points after a rotated spawn so that the list stays in world up, down, left, right
    /// order. If children 0 to 3 sit above, below, left and right in local space, a +90 turn (case
    /// 3) makes child 3 face world up, child 2 down, child 0 left and child 1 right. Points must
    /// already hold four entries, since assigning past the end throws; any index outside 1 to 4
    /// changes nothing.
    /// </summary>
    public void SetLoop(int index)
    {
        switch (index)
        {
            case 1:
                Points[0] = transform.GetChild(0).GetChild(0);
                Points[1] = transform.GetChild(0).GetChild(1);
                Points[2] = transform.GetChild(0).GetChild(2);
                Points[3] = transform.GetChild(0).GetChild(3);
                break;
            case 2:
                Points[0] = transform.GetChild(0).GetChild(1);
                Points[1] = transform.GetChild(0).GetChild(0);
                Points[2] = transform.GetChild(0).GetChild(3);
                Points[3] = transform.GetChild(0).GetChild(2);
                break;
            case 3:
                Points[0] = transform.GetChild(0).GetChild(3);
                Points[1] = transform.GetChild(0).GetChild(2);
                Points[2] = transform.GetChild(0).GetChild(0);
                Points[3] = transform.GetChild(0).GetChild(1);
                break;
            case 4:
                Points[0] = transform.GetChild(0).GetChild(2);
                Points[1] = transform.GetChild(0).GetChild(3);
                Points[2] = transform.GetChild(0).GetChild(1);
                Points[3] = transform.GetChild(0).GetChild(0);
                break;
        }
    }

    Vector3 TransformDirection(Vector3 direction, Transform trans)
    {
        // Maps a local direction to world space through trans's unit axes, which is the same as
        // rotating it by trans.rotation, with scale ignored.
        return trans.right * direction.x + trans.up * direction.y + trans.forward * direction.z;
    }
    void SavePoint(Vector3 dir)
    {
        // Claims a spot relative to this cell's own position, not to Points[0].
        WaterPoints.ReferrerPoint.Add(transform.position + dir);
        Debug.Log("存进去的位置" + (transform.position + dir).ToString());
    }

    bool HavePoint(Vector3 P)
    {
        // Scans every claimed spot; any one within 0.2 counts as taken, so (2, 1.1, 0) matches a
        // stored (2, 1, 0).
        foreach (var item in WaterPoints.ReferrerPoint)
        {
            if (Vector3.Distance(P, item) < 0.2f)
            {
                return true;
            }
        }
        return false;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        // Draws a 0.2-unit tick outward from each probe along its own direction.
        Gizmos.DrawLine(Points[0].position, Points[0].position + Points[0].up * 0.2f);
        Gizmos.DrawLine(Points[1].position, Points[1].position + -Points[1].up * 0.2f);
        Gizmos.DrawLine(Points[2].position, Points[2].position + -Points[2].right * 0.2f);
        Gizmos.DrawLine(Points[3].position, Points[3].position + Points[3].right * 0.2f);
    }
}
