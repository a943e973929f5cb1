/*
 * Explosive set off by a collision, an attack, a switch-on signal, or a 子弹 or 球 entering its
 * trigger. Explode spawns a pooled effect for two seconds, plays a sound and scans a circle of
 * radius scope around the TNT. Each component that passes the filter is killed after a delay that
 * grows with its distance, set off if it is another TNT, or pushed away if it is neither. The TNT
 * object is destroyed at the end of each explosion that gets past the guard.
 */
using System.Collections.Generic;
using Lean.Pool;
using UniRx;
using UnityEngine;

public class TNTComponent : OnOrOffComponentBase
{
    //爆炸特效
    public GameObject ExplodeFpx;
    //爆炸范围
    public float scope = 2;
    //炸过了就不爆炸了
    private bool iszha = false;
    void Start()
    {
        // The bullet trigger is registered in Start, so it only works once Start has run.
        componentTriggers.Add(new BulletTrigger(this));

    }
    public override void CollisionEnter()
    {
        Explode();
    }
    public void Explode()
    {
        // A chained call on a TNT that has already blasted returns here, before any effect or
        // sound.
        if (iszha)
        {
            return;
        }
        // The effect appears 2 units up and 4 along z from the TNT and goes back to the pool after
        // 2 seconds.
        LeanPool.Despawn(LeanPool.Spawn(ExplodeFpx, transform.position + new Vector3(0, 2, 4), Quaternion.identity), 2);
        AlveVioSingle<AudioManager>.Get.PlaySound("爆炸");
        Collider2D[] collider2Ds = Physics2D.OverlapCircleAll(transform.position, scope);
        if (collider2Ds.Length != 0)
        {
            foreach (var item in collider2Ds)
            {
                ComponentBase component = item.GetComponent<ComponentBase>();

                // Colliders with no ComponentBase on them are skipped.
                if (component == null)
                {
                    continue;
                }

                // canORno picks the filter mode: when true only types listed in
                // CanInfluenceComponent are hit, when false every type except those listed in
                // NoInfluenceComponent.
                if ((canORno && CanInfluenceComponent.Contains(component.componentEnum))
                    || (!canORno && !NoInfluenceComponent.Contains(component.componentEnum)))
                {

                    // Set on the first target that passes the filter; from then on further calls
                    // to this TNT's Explode return early.
                    iszha = true;
                    if (component as IDeath != null)
                    {
                        // The position is copied now because the TNT is destroyed before the timer
                        // fires.
                        Vector3 tntpos = transform.position;

                        // The delay is distance / 20 seconds, so the blast travels at 20 units per
                        // second; a target 4 units away dies after 0.2 seconds.
                        Observable.Timer(System.TimeSpan.FromSeconds(
                            Vector3.Distance(item.transform.position, tntpos) / 20))
                            .Subscribe(_ =>
                      {
                          // A target already gone, or dead by another blast, is left alone.
                          if (component != null && !(component as IDeath).IsDes)
                          {
                              (component as IDeath).Death();
                          }
                      });
                    }
                    else if (component.componentEnum == ComponentEnum.TNT)
                    {
                        // A nearby TNT goes off 0.06 seconds later, so chained charges fire one
                        // after another.
                        var tnt = component as TNTComponent;
                        Observable.Timer(System.TimeSpan.FromSeconds(0.06f))
                        .Subscribe(_ =>
                                            {
                                                tnt.Explode();
                                            });
                    }
                    else
                    {
                        // Other targets get a force pointing away from the TNT, equal to the
                        // offset times 2000, so one 3 units away gets a force of 6000. With no
                        // Rigidbody2D the call throws and the target is disposed instead.
                        try
                        {
                            component.GetComponent<Rigidbody2D>().AddForce((component.transform.position - transform.position)
                            * 2000);
                        }
                        catch (System.Exception)
                        {
                            component.Dispose();
                        }
                    }
                }
            }
        }
        // Runs even when nothing was hit, so the TNT is removed either way.
        Destroy(gameObject);
    }
    public override void BeAttack()
    {
        Explode();
    }
    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        // Shows the blast radius in the editor.
        Gizmos.DrawWireSphere(transform.position, scope);
    }
    protected override void SwitchEvent(bool onoroff)
    {
        base.SwitchEvent(onoroff);
        if (onoroff)
        {
            Explode();
        }
    }

    /// <summary>
    /// Trigger bound to the TNT: 子弹 and 球 are its targets, its own event makes the bound TNT
    /// explode, and its target event destroys the target's object.
    /// </summary>
    class BulletTrigger : ComponentTrigger
    {
        public override List<ComponentEnum> targetComponent
        {
            get
            {
                // A new list is built on each read.
                return new List<ComponentEnum>() {ComponentEnum.子弹,
 ComponentEnum.球};
            }
        }

        public BulletTrigger(ComponentBase component) : base(component)
        {
        }

        public override TriggerEnmu GetTriggerEnmu()
        {
            return TriggerEnmu.Trigger;
        }

        public override void OneselfEvent()
        {
            (BindComponent as TNTComponent).Explode();
        }

        public override void TargetEvent(ComponentBase component)
        {
            Destroy(component.gameObject);
        }
    }
}
