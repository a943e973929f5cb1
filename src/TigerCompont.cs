/*
 * A walking attacker built on LineMove: the walk animator flag follows moving and stopping, and
 * Start creates a TigerNearWeapon child that may attack 坏人, 好人, 蜜蜂 and 狼. Dispose removes the
 * weapon object and this component but leaves the GameObject, and Death plays a howl after the
 * base death.
 */
using System.Collections.Generic;
using UnityEngine;

public class TigerCompont : LineMove, CanAttackEnum
{
    public AttackEnum _attackEnum;
    public Transform muzzle;

    public AttackEnum AttackEnum { get => _attackEnum; set => _attackEnum = value; }

    protected WeaponBase weapon;

    protected override void Start()
    {
        base.Start();
        // The weapon is made only after base.Start; WearAttack is virtual, so subclasses can
        // supply another weapon.
        WearAttack();
    }

    protected override void MoveUpdate()
    {
        base.MoveUpdate();
        ani.SetBool("walk", true);
    }
    protected override void StopMoveUpdate()
    {
        ani.SetBool("walk", false);
    }

    public virtual void WearAttack()
    {
        weapon = new GameObject("TigerNearWeapon").AddComponent<TigerNearWeapon>();
        weapon.actor = this;
        weapon.muzzle = muzzle;
        weapon.transform.SetParent(transform);
        weapon.CanAttackComponent = new List<ComponentEnum>() {
            ComponentEnum.坏人,
ComponentEnum.好人,
 ComponentEnum.蜜蜂,
 ComponentEnum.狼
        };
    }

    public override void Dispose()
    {
        // weapon is still null if Dispose runs before Start.
        if (weapon != null)
        {
            Destroy(weapon.gameObject);
        }

        // Only the component is destroyed, not its GameObject.
        Destroy(this);
    }

    public override void Death()
    {
        base.Death();
        AlveVioSingle<AudioManager>.Get.PlaySound("虎哀嚎1");
    }
}
