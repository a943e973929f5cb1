/*
 * Wolf variant whose WearAttack builds a ThreeLongNearWeapon that may hit only 好人; Death runs the
 * base death, then Dispose.
 */
using System.Collections.Generic;
using UnityEngine;
public class SwordLongComponent : WolfComponent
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
        };
    }
    public override void Death()
    {
        base.Death();
        Dispose();
    }
}
