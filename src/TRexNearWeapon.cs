/*
 * NearWeapon with a one-second CanMovedelay, the same 狼攻击1 sound as WolfNearWeapon, and a debug
 * log after each attack.
 */
using UnityEngine;

public class TRexNearWeapon : NearWeapon
{
    protected override void Attack(ComponentBase component)
    {
        base.Attack(component);
        Debug.Log("霸王龙攻击了");
    }

    protected override float CanMovedelay => 1;
    protected override void PlayAttackSound()
    {
        AlveVioSingle<AudioManager>.Get.PlaySound("狼攻击1");
    }
}
