/*
 * Near weapon that logs after the base attack, plays the 狼攻击1 sound and uses a CanMovedelay of 1.
 */
using UnityEngine;
public class SwordLongNearWeapon: NearWeapon
{
    protected override void Attack(ComponentBase component)
    {
        
        base.Attack(component);
        Debug.Log("剑龙攻击了");
    }
    protected override float CanMovedelay => 1;
    protected override void PlayAttackSound()
    {
        AlveVioSingle<AudioManager>.Get.PlaySound("狼攻击1");
    }
}
