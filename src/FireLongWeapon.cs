/*
 * Weapon for the fire dragon. AttackJudge casts a 100-unit line from the muzzle along the actor's
 * negative right axis and accepts a target only if it is the first object hit that is not an 空气墙.
 * It also records a flame length from the distance to a 砖块 on the same line. Attack then plays the
 * animation and sound, shows the flame on the target's side, calls BeAttack on the target and
 * calls the actor's Dispose.
 */
using UnityEngine;

public class FireLongWeapon : WeaponBase
{
    private float LongDu = 0;
    protected override void Attack(ComponentBase component)
    {

        actor.ani.SetTrigger("attack");
        AlveVioSingle<AudioManager>.Get.PlaySound("喷火1");
        (actor as FireLoongComponent).Eruption((component.transform.position - actor.transform.position).x > 0,LongDu);
        component.BeAttack();
        actor.Dispose();
        
    }

    protected override bool AttackJudge(out ComponentBase component)
    {
        component=null;
        RaycastHit2D[] raycastHits = Physics2D.LinecastAll(muzzle.position, muzzle.position - actor.transform.right * 100f);
        // A line with a single hit is treated as finding no target.
        if (raycastHits.Length < 2)
        {
            return false;
        }
        foreach (var item in raycastHits)
        {
            Debug.Log(item.collider.name);
        }
        ComponentBase targetBase;
        if (raycastHits.IsOrderComponentEnum(CanAttackComponent, out targetBase))
        {
            component = targetBase;
            ComponentBase Bricktarget;
            if (raycastHits.IsComponentEnum(new System.Collections.Generic.List<ComponentEnum> { ComponentEnum.砖块 }, out Bricktarget))
            {
                var juli = Mathf.Abs(Bricktarget.transform.position.x - actor.transform.position.x);
                if (juli < 10f)
                {
                    // Distances from 0 to 10 map to lengths from 0 to 1, so a brick 4 units away
                    // gives 0.4. At 10 or more, LongDu keeps its previous value.
                    LongDu = juli / 10f * 1f;
                }
            }
            
            return true;
        }
        return false;
    }
}
