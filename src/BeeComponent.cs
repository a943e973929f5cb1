using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 蜜蜂: moves as the wolf does, but it flies, so it keeps moving with no ground under it, and it
/// stings 好人.
/// </summary>
public class BeeComponent : WolfComponent
{
    protected override bool MoveJudge()
    {
        return true;
    }

    public override void WearAttack()
    {
        weapon = new GameObject("NearWeapon").AddComponent<NearWeapon>();
        weapon.actor = this;
        weapon.muzzle = muzzle;
        weapon.transform.SetParent(transform);
        weapon.CanAttackComponent = new List<ComponentEnum>()
        {
            ComponentEnum.好人
        };
    }
}
