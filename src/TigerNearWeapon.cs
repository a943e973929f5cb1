/*
 * NearWeapon with a one-second CanMovedelay and its own attack sound. Start sets attackDir to 1.4
 * after the base Start, so it replaces whatever value the base sets.
 */
using UnityEngine;

public class TigerNearWeapon : NearWeapon
{
    protected override float CanMovedelay => 1;
    protected override void Start()
    {
        base.Start();
        attackDir = 1.4f;
    }
    protected override void Attack(ComponentBase component)
    {
        base.Attack(component);
        Debug.Log("老虎攻击了");
    }
    protected override void PlayAttackSound()
    {
        AlveVioSingle<AudioManager>.Get.PlaySound("虎攻击");
    }
}
