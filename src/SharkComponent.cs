/*
 * A BeeComponent variant whose AniVeer and StopMoveUpdate overrides are empty, so the base
 * versions never run, and whose weapon is a SharkNearWeapon aimed at 坏人 and 好人.
 */
using System.Collections.Generic;
using UnityEngine;

public class SharkComponent : BeeComponent
{
    protected override void AniVeer()
    {

    }

    public override void WearAttack()
    {
        weapon = new GameObject("SharkNearWeapon").AddComponent<SharkNearWeapon>();
        weapon.actor = this;
        weapon.muzzle = muzzle;
        // As a child of the shark, the weapon follows it and is destroyed with it.
        weapon.transform.SetParent(transform);
        weapon.CanAttackComponent = new List<ComponentEnum>() {
            ComponentEnum.坏人,
            ComponentEnum.好人};
    }
    protected override void StopMoveUpdate()
    {

    }
}
