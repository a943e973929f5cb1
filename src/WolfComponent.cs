/*
 * A walking attacker built on LineMove: the walk animator flag follows moving and stopping, and
 * Start creates a WolfNearWeapon child that may attack 好人, 蜜蜂 and 老虎. WearAttack is virtual, so
 * TRexComponent and other subclasses supply their own weapon; Death removes the weapon and this
 * component, then plays a howl.
 */
using System.Collections.Generic;
using UnityEngine;

public class WolfComponent : LineMove, CanAttackEnum
{

    public AttackEnum _attackEnum;

    public Transform muzzle;

    public AttackEnum AttackEnum { get => _attackEnum; set => _attackEnum = value; }

    protected WeaponBase weapon;

    protected override void Start()
    {
        base.Start();
        // The weapon is made only after base.Start has run.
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
        weapon = new GameObject("WolfNearWeapon").AddComponent<WolfNearWeapon>();
        weapon.actor = this;
        weapon.muzzle = muzzle;
        weapon.transform.SetParent(transform);
        weapon.CanAttackComponent = new List<ComponentEnum>() {
            ComponentEnum.好人,
ComponentEnum.蜜蜂,
 ComponentEnum.老虎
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
        // Destroy is deferred to the end of the frame, so the sound call below still runs.
        Dispose();
        AlveVioSingle<AudioManager>.Get.PlaySound("狼哀嚎");
    }


}
