/*
 * Throws a javelin along a curve and uses the same curve to find a target. AttackJudge builds an
 * 80-point path from the muzzle, walks it in CurveJudge and rejects targets ranked above the
 * thrower. Attack waits SynsT seconds and plays the throw, then 0.3 s later rebuilds the path and
 * hands it to a pooled javelin's MovePath coroutine. The path is kept in _path and drawn by the
 * LineRenderer, so each SetBezierPoint call replaces both.
 */
using DG.Tweening;
using Lean.Pool;
using System;
using UniRx;
using UnityEngine;

public class JavelinWeapon : WeaponBase
{
    Vector3[] _path;

    public float SynsT = 1;
    private float SynsTm = 1f;//多次投掷冷却
    public Transform Endpoint;
    public LineRenderer lineRender;

    private Collider2D[] collider2Ds = new Collider2D[100];
    private EdgeCollider2D edge;

    protected override void Start()
    {
        // Assigned before base.Start() runs, so anything that reads the interval there already
        // sees 3.
        attackInterval = 3;
        base.Start();
        lineRender = GetComponent<LineRenderer>();
        lineRender.SetWidth(0.1f, 0.1f);
        lineRender.textureMode = LineTextureMode.RepeatPerSegment;
        lineRender.material = Resources.Load<Material>("茅的 虚线");
    }
    protected override void Attack(ComponentBase component)
    {
        timerStream = Observable.Timer(TimeSpan.FromSeconds(SynsT)).Subscribe(a =>
        {
            actor.ani.SetTrigger("attack");
            AudioManager.Get.PlaySound("标枪", 0);
            actor.CanMove = false;
            Observable.Timer(TimeSpan.FromSeconds(0.7)).Subscribe(_ => { actor.CanMove = true; });
            AttackRotate(component.transform.position - actor.transform.position);//攻击时候的旋转
            Observable.Timer(TimeSpan.FromSeconds(0.3)).Subscribe(_ =>
            {
                //动画中间击出标枪时
                var temp = LeanPool.Spawn(Resources.Load<GameObject>("镖枪"));
                temp.transform.position = muzzle.position;//枪口位置

                
                // Rebuilt at release rather than reused from AttackJudge, so the path starts from
                // the muzzle's current position.
                SetBezierPoint();//生成差值坐标

                StartCoroutine(temp.GetComponent<JavelinCompont>().MovePath(_path, (component.transform.position - actor.transform.position).x > 0));

                AttackAction?.Invoke();
            });
        });
    }

    private void SetBezierPoint()
    {
        // The end point is 20.6 units to the side and 6.8 below the muzzle; positive moveSpeed
        // throws right, and zero or negative throws left.
        Vector3 _pointS = actor.moveSpeed>0? muzzle.position + new Vector3(20.6f, -6.8f, 0):muzzle.position + new Vector3(-20.6f, -6.8f, 0);
        _pointS.z = 0;
        Vector3 _pointC = (muzzle.position + _pointS) * 0.5f + Vector3.up * 8f;
        int dot = 80;
        _path = new Vector3[dot];
        for (int i = 0; i < dot; i++)
        {
            // t goes from 1/80 = 0.0125 up to exactly 1, so t = 0 is never sampled.
            float _t = (float)(i + 1) / dot;
            _path[i] = Tool.GetBezierPoint(_t, muzzle.position, _pointC, _pointS);
        }
        lineRender.positionCount = _path.Length;//确定描点数量
        lineRender.SetPositions(_path);//画出贝塞尔曲线
    }

    protected override bool AttackJudge(out ComponentBase component)
    {
        SetBezierPoint();
        component = null;
        if (CurveJudge(_path, out component))
        {
            try
            {
                // If either side lacks CanAttackEnum, the as cast gives null and the member access
                // below throws, so the catch reports no attack.
                CanAttackEnum cm = component as CanAttackEnum;
                CanAttackEnum cmm = actor as CanAttackEnum;
                Debug.Log($"碰到的人{component.name} 自己{actor.name} --- {(int)(cm.AttackEnum) * GetAttackMultiples(component)}--{(int)(cmm.AttackEnum) * GetAttackMultiples(actor)}");

                //判断攻击者和被攻击者的等级是否符合要求 要求是 攻击者>被攻击者
                if ((int)(cm.AttackEnum)* GetAttackMultiples(component) > (int)(cmm.AttackEnum) * GetAttackMultiples(actor))
                {
                    return false;//等级较大 不进行攻击
                }
            }
            catch (Exception e)
            {
                return false;


            }

            // Equal rank still attacks: a target of 2×1 against a thrower of 2×1 gives 2 > 2,
            // which is false, so it reaches here.
            return true;
        }
        return false;
    }
    bool CurveJudge(Vector3[] points, out ComponentBase component)
    {
        // Counts distinct colliders met along the path; last is not cleared on empty points, so
        // the same collider met again after a gap counts once.
        int DectectionNumber = 0;
        Collider2D temp, last = null;
        component = null;
        for (int i = 0; i < points.Length; i++)
        {
            temp = Physics2D.OverlapPoint(points[i]);
            Debug.Log(temp != null ? temp.name : "空");
            if (temp != null && temp != last)
            {
                DectectionNumber++;
                last = temp;
            }
            // A hit counts only when the second collider touched along the path can be attacked.
            // The first one, where the path leaves the thrower, is passed over.
            if (ComponentTool.IsComponentEnum(temp, CanAttackComponent) && DectectionNumber == 2)
            {
                component = temp.GetComponent<ComponentBase>();
                return true;
            }
        }
        return false;
    }

    public override void AttackRotate(Vector3 dir)
    {
        // 翻转方向
        actor.ani.transform.rotation = Quaternion.Euler(0, dir.x > 0 ? 90 : -90, 0);
    }
}
