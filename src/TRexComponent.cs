/*
 * A WolfComponent variant whose weapon is a TRexNearWeapon able to attack 好人, 剑龙, 三角龙 and 坏人, and
 * whose Death also calls Dispose after the base death.
 */
using System.Collections.Generic;
using UnityEngine;

public class TRexComponent : WolfComponent
{
    public override void WearAttack()
    {
        weapon = new GameObject("TRexNearWeapon").AddComponent<TRexNearWeapon>();
        weapon.actor = this;
        weapon.muzzle = muzzle;
        // As a child, the weapon moves with the T-Rex.
        weapon.transform.SetParent(transform);
        weapon.CanAttackComponent = new List<ComponentEnum>() {
            ComponentEnum.好人,
            ComponentEnum.剑龙,
            ComponentEnum.三角龙,
                ComponentEnum.坏人
            };
    }
    public override void Death()
    {
        base.Death();
        Dispose();
    }
}
