/*
 * Base for weapons that attack on a cooldown. Each frame, once the cooldown is full, Update asks
 * the subclass's AttackJudge for a target. If one is found, it calls Attack and restarts the
 * cooldown.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

/// <summary>
/// 武器 射击方式
/// </summary>
public abstract class WeaponBase : MonoBehaviour
{
    public List<ComponentEnum> CanAttackComponent;
    public MoveAttackCompontBase actor;
    public GameObject bulletPrefab;
    public Transform muzzle;
    public Action AttackAction;
    protected float attackInterval = 2;
    float indexAttackInterval;
    protected IDisposable timerStream;
    protected abstract bool AttackJudge(out ComponentBase component);
    protected abstract void Attack(ComponentBase component);

    protected virtual void Start()
    {
        indexAttackInterval = attackInterval;
    }

    public virtual void AttackRotate(Vector3 dir) { }
    public void Update()
    {
        if (indexAttackInterval >= attackInterval)
        {
            if (AttackJudge(out ComponentBase component))
            {
                Attack(component);
                indexAttackInterval = 0;
            }
            // While ready, the counter stops growing and the check repeats every frame. With
            // attackInterval 2, the next check comes about 2 seconds after an attack.
            return;
        }
        indexAttackInterval += Time.deltaTime;
    }

    public int GetAttackMultiples(ComponentBase componentBase)
    {
        var ia = componentBase as IAttackMultiples;
        // Components without IAttackMultiples count with a multiple of 1.
        return ia == null ? 1 : ia.AttackMultiples;
    }


    protected virtual void OnDisable()
    {
        timerStream?.Dispose();
    }
}
