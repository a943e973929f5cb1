/*
 * Melee attack that turns the actor toward the target, plays the animation and a sound, and
 * freezes the actor, and the target too when it is a MoveAttackCompontBase. After CanMovedelay
 * (0.5 s) the actor can move again. The target then either dies or, when its kind is not in
 * CanAttackComponent, explodes as a TNTComponent.
 */
using DG.Tweening;
using System;
using UniRx;
using UnityEngine;

public class NearWeapon : PistolWeapon
{
    protected override void Start()
    {
        base.Start();
        attackDir = 1;
    }
    protected override void Attack(ComponentBase component)
    {
        Vector3 dir = component.transform.position - actor.transform.position;
        AttackRotate(dir);
        actor.ani.SetTrigger("attack");
        PlayAttackSound();
        actor.CanMove = false;
        MoveAttackCompontBase _component = component as MoveAttackCompontBase;
        if (_component != null)
        {
            _component.CanMove = false;
        }
        timerStream = Observable.Timer(TimeSpan.FromSeconds(CanMovedelay)).Subscribe(_ =>
        {
            actor.CanMove = true;


            //如果是之前是普通敌人 调用之前的方法  如果是工具人 调用工具人的爆炸方法
            if (CanAttackComponent.Contains(component.componentEnum))
            {
                ((IDeath)component).Death();
            }
            else
            {
                ((TNTComponent)component).Explode();
            }
        });
        // Runs at once, not after the delay.
        AttackAction?.Invoke();
    }

    protected virtual void PlayAttackSound()
    {
        AudioManager.Get.PlaySound("狼牙棒猛击", 0.1f);
    }

    protected override float CanMovedelay => 0.5f;
}
