/*
 * Passes WeaponId to the touching player's EquipWeapon, then destroys the pickup.
 */
using Lean.Pool;using UnityEngine;
public class PickupWeaponComponent : ComponentBase
{
    public AttackEnum WeaponId;
    public override void InfluenceEnter(ComponentBase collision)
    {
        base.InfluenceEnter(collision);
        (collision as LeadingPersonComponent).EquipWeapon(WeaponId);
       Destroy(gameObject);
    }
}
