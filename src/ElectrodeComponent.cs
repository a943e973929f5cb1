/*
 * Electrode whose lightning runs from the 正 child to the 负 child. Each frame it linecasts between
 * the two poles and treats the circuit as closed only while no 木条 lies on that line. The result
 * switches the LighteningScript on the start pole and gates InfluenceEnter, which kills any IDeath
 * it touches while the circuit is closed. The EdgeCollider2D is rebuilt every frame to span the
 * poles, so moving a pole moves the deadly line. CollectLinPos builds a jagged point list by
 * midpoint displacement.
 */
using System.Collections.Generic;
using UnityEngine;

public class ElectrodeComponent : ComponentBase
{
    private Transform zheng, fu;
    private EdgeCollider2D edge;
    private Transform EndPostion;
    private Transform StartPosition;
    private float yOffset;                                                 // 与正极所在的Y轴偏移
    private LineRenderer _lineRender;                                      // 每个闪电预设体 线段
    private List<Vector3> _linePosList;                                    // 详细的的闪电点位置
    public float detail = 1f;                                               // 每个点之间 距离的最大单位
    public float displacement = 2;                                          // 最大偏移值    
    bool CanTong = true;
    void Start ()
    {
        _linePosList = new List<Vector3>();   // 详细的的闪电点位置
        StartPosition = transform.Find("正");
        EndPostion = transform.Find("负");
        _lineRender = GetComponent<LineRenderer>();
        edge = GetComponent<EdgeCollider2D>();

    }

    void Update()
    {
        // Only a 木条 on the segment breaks the circuit; other objects in between do not.
        CanTong = !Physics2D.LinecastAll(StartPosition.position, EndPostion.position).IsComponentEnum(new List<ComponentEnum>() { ComponentEnum.木条 });
        //闪电是否是连线的 碰撞体以起点
        edge.points = new Vector2[] { transform.InverseTransformPoint(StartPosition.position), transform.InverseTransformPoint(EndPostion.position) };

        StartPosition.GetComponent<LighteningScript>().enabled = CanTong;
    }
    // 收集 _linePosList 点
    private void CollectLinPos(Vector3 startPos, Vector3 destPos , float displace)
    {
        

        // Recursion ends once displace drops below detail, and displace halves at each level. With
        // displacement 2 and detail 1, the calls go 2, then 1, then 0.5, which gives two levels of
        // splitting and four points. Only the start of each segment is added, so the final destPos
        // is not in the list.
        if (displace < detail)
        {
            //如果偏移小于每个点的距离时
            _linePosList.Add(startPos);
        }
        else
        {

            // 计算出中点位置
            float midX = (startPos.x + destPos.x) / 2;
            float midY = (startPos.y + destPos.y) / 2;
            float midZ = (startPos.z + destPos.z) / 2;
            // 偏移中点位置
            midX += (UnityEngine.Random.value - 0.5f) * displace;
            // Only X and Y are jittered, each by up to plus or minus displace/2, so Z stays on the
            // straight line.
            midY += (UnityEngine.Random.value - 0.5f) * displace;
            Vector3 midPos = new Vector3(midX, midY, midZ);
            // 以中点为分界点，分割成2个点，在对这2个点进行收集
            CollectLinPos(startPos, midPos, displace / 2f);
            CollectLinPos(midPos, destPos, displace / 2f);
        }

    }

    public override void InfluenceEnter(ComponentBase collision)
    {
        base.InfluenceEnter(collision);
        // While a 木条 blocks the line, the base handling still runs, but nothing is killed.
        if (!CanTong)
        {
            return;
        }
        IDeath death = collision as IDeath;
        if (death != null)
        {
            death.Death();
        }

    }
}
