/*
 * Implements WeaponBase's target check and attack for a pistol. AttackJudge casts rays both ways
 * along the holder's right axis and, when upward attacks are enabled, upward. It accepts a hit
 * only if that component's type is listed and it does not outrank the holder. Attack turns the
 * model toward the target, plays a trigger, spawns a bullet with a force 0.2 seconds later, and
 * freezes movement for CanMovedelay seconds.
 */
using System.Linq;
using UniRx;
using UnityEngine;

/// <summary>
/// 手枪武器
/// </summary>
public class PistolWeapon : WeaponBase
{
    public float attackDir = 100;

    public bool 是否可以向上攻击;

    protected virtual float CanMovedelay => 1f;

    protected override void Start()
    {
        // Setting the cooldown before base.Start makes the counter start full, so the first attack
        // can come on the first frame a target is found.
        attackInterval = CanMovedelay;
        base.Start();
    }


    public override void AttackRotate(Vector3 dir)
    {
        actor.ani.transform.rotation = Quaternion.Euler(0, dir.x > 0 ? 90 : -90, 0);
    }

    protected override void Attack(ComponentBase component)
    {
        var cbaseDir = component.transform.position - actor.transform.position;
        AttackRotate(cbaseDir);
        GameObject bullet = null;

        // A target more than 4 units above counts as upward only when upward attacks are enabled.
        if (cbaseDir.y > 4 && 是否可以向上攻击)
        {
            actor.ani.SetTrigger("upAttack");
        }
        else
        {
            actor.ani.SetTrigger("attack");
        }

        Observable.Timer(System.TimeSpan.FromSeconds(0.2f)).Subscribe(_ =>
        {
            bullet = GameObject.Instantiate(bulletPrefab);
            bullet.transform.position = muzzle.position;
            if (cbaseDir.y > 4 && 是否可以向上攻击)
            {
                // Upward shots keep the vertical offset, so the force grows with distance: an
                // offset y of 6 gives a force of (0, 900).
                cbaseDir.x = 0;
                bullet.GetComponent<Rigidbody2D>().AddForce(cbaseDir * 150);
            }
            else
            {
                cbaseDir.y = 0;
                // Horizontal shots ignore distance: x becomes ±3, giving a force of ±450.
                cbaseDir.x = cbaseDir.x > 0 ? 3 : -3;
                bullet.GetComponent<Rigidbody2D>().AddForce(cbaseDir * 150);
            }
        });

        
        AlveVioSingle<AudioManager>.Get.PlaySound("手枪攻击", 0);
        actor.CanMove = false;
        // Kept in timerStream so WeaponBase.OnDisable can dispose it.
        timerStream = Observable.Timer(System.TimeSpan.FromSeconds(CanMovedelay)).Subscribe(_ =>
        {
            actor.CanMove = true;
        });
        AttackAction?.Invoke();
    }


    protected override bool AttackJudge(out ComponentBase component)
    {
        component = null;
        var ray2d = new Ray2D(muzzle.position, -actor.transform.right * 100);
        Debug.DrawRay(ray2d.origin, ray2d.direction);
        Debug.DrawRay(ray2d.origin, -ray2d.direction);
        var hit2D1 = Physics2DLineCast(ray2d.origin, ray2d.direction, attackDir);
        var hit2D2 = Physics2DLineCast(ray2d.origin, -ray2d.direction, attackDir);
        var hit2D3 = Physics2DLineCast(ray2d.origin, actor.transform.up, attackDir);
        RaycastHit2D hit2D = new RaycastHit2D();
        // Later hits overwrite earlier ones, so an upward hit wins, then the second cast, then the
        // first.
        if (hit2D1.collider != null)
        {
            hit2D = hit2D1;
        }

        if (hit2D2.collider != null)
        {
            hit2D = hit2D2;
        }

        if (hit2D3.collider != null && 是否可以向上攻击)
        {
            hit2D = hit2D3;
        }

        if (hit2D.collider != null)
        {
            Debug.Log("攻击射线检测到的敌人" + hit2D.collider.gameObject.name);
            var _component = hit2D.transform.GetComponent<ComponentBase>();
            if (_component)
            {
                if (CanAttackComponent.Contains(_component.componentEnum))
                {
                    //都满足攻击但是如果等级不同 ，检测哪一个先被
                    try
                    {
                        // If either side lacks CanAttackEnum, the access throws, the catch skips
                        // the comparison, and the target is accepted.
                        var IAEnum = _component as CanAttackEnum;
                        var IAEnum2 = actor as CanAttackEnum;
                        Debug.Log($"碰到的人{_component.name} 自己{actor.name} --- {IAEnum.AttackEnum}--{IAEnum2.AttackEnum}");
                        // For example, a target of rank 2 with multiple 3 gives 6 and a holder of
                        // rank 5 with multiple 1 gives 5, so the target is skipped.
                        if ((int)IAEnum.AttackEnum * GetAttackMultiples(_component) > (int)IAEnum2.AttackEnum * GetAttackMultiples(actor))
                        {
                            return false;
                        }
                    }
                    catch (System.Exception e)
                    {
                    }

                    component = _component;
                    return true;
                }
            }
        }

        return false;
    }

    RaycastHit2D Physics2DLineCast(Vector2 origin, Vector2 direction, float distance)
    {
        RaycastHit2D Cast = new RaycastHit2D();
        RaycastHit2D[] hits = Physics2D.RaycastAll(origin, direction, distance);
        string sh = "手枪射击-";
        for (int i = 0; i < hits.Length; i++)
        {
            sh = sh + hits[i].collider.name + "-";
        }
        // The returned hit is the one ComponentTool.IsOrderComponentEnum picks from all hits and
        // the allowed component types.
        ComponentTool.IsOrderComponentEnum(hits, CanAttackComponent, out Cast);

        return Cast;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.black;
        Gizmos.DrawLine(muzzle.position, muzzle.position + actor.transform.right * 20);
    }
}
