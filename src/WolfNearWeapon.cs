/*
 * NearWeapon with a one-second CanMovedelay, the 狼攻击1 attack sound, and a debug log after each
 * attack.
 */
using UnityEngine;

public class WolfNearWeapon : NearWeapon
{
    protected override void Attack(ComponentBase component)
    {
        base.Attack(component);
        Debug.Log("狼攻击了");
    }
    protected override float CanMovedelay => 1;

    protected override void PlayAttackSound()
    {
        AlveVioSingle<AudioManager>.Get.PlaySound("狼攻击1");
    }
}
