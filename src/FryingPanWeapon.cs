/*
 * Melee weapon whose attack is inherited; only the sound differs.
 */
using DG.Tweening;
using UnityEngine;

public class FryingPanWeapon : NearWeapon
{

    protected override void PlayAttackSound()
    {
        AudioManager.Get.PlaySound("平底锅攻击1", 0.2f);
    }
}
