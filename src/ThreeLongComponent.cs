/*
 * Wolf variant whose WearAttack builds a ThreeLongNearWeapon, parented to it, that may hit 好人 and
 * 剑龙; Death runs the base death, then Dispose.
 */
using System.Collections.Generic;
using UnityEngine;
public class ThreeLongComponent : WolfComponent
{
    public override void WearAttack()
    {
        weapon = new GameObject("ThreeLongNearWeapon").AddComponent<ThreeLongNearWeapon>();
        weapon.actor = this;
        weapon.muzzle = muzzle;
        weapon.transform.SetParent(transform);
        weapon.CanAttackComponent = new List<ComponentEnum>()
        {
            ComponentEnum.好人,
            ComponentEnum.剑龙
        };
    }
    public override void Death()
    {
        base.Death();
        Dispose();
    }
}
