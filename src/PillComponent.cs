/*
 * On touch, an IAttackMultiples component gets multiplier 20, LargenInit with 变大还是缩小 and a
 * one-second OutBack scale tween; the pill is disposed either way.
 */
using Lean.Pool;using UnityEngine;
using DG.Tweening;
public class PillComponent : ComponentBase
{

   public bool 可以连续吃吗;
    /// <summary>
    ///  物体碰到了药剂
    /// </summary>
    /// <param name="collision">碰到的物体</param>
    public override void InfluenceEnter(ComponentBase collision)
    {
        base.InfluenceEnter(collision);
        Debug.Log("破唔到了");
        if (collision is IAttackMultiples iAttackMultiples)
        {
            iAttackMultiples.AttackMultiples = 20;
            iAttackMultiples.LargenInit(变大还是缩小);
            // When stackable, one is added per axis, so scale 2 becomes 3; otherwise the scale
            // goes to 2.
            collision.gameObject.transform.DOScale(可以连续吃吗 ?  collision.gameObject.transform.localScale + Vector3.one : Vector3.one * 2, 1).SetEase(Ease.OutBack);
        }
        this.Dispose();
    }
    public bool 变大还是缩小 = true;
}
