using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every level piece. A contact with another piece runs the matching ComponentTriggers,
/// then CollisionEnter when CanTriggerEnum holds the other's kind, then InfluenceEnter when the
/// whitelist (canORno) or the blacklist (!canORno) lets it in.
/// </summary>
public class ComponentBase : MonoBehaviour, IBeAttack
{
    public ComponentEnum componentEnum;
    //碰到这些组件时触发自身
    public List<ComponentEnum> CanTriggerEnum = new List<ComponentEnum>();
    //能影响的组件
    public List<ComponentEnum> CanInfluenceComponent = new List<ComponentEnum>();
    //不能影响的组件
    public List<ComponentEnum> NoInfluenceComponent = new List<ComponentEnum>();
    /// <summary>
    /// true 用CanInfluenceComponent  false 用NoInfluenceComponent
    /// </summary>
    public bool canORno = true;
    protected List<ComponentTrigger> componentTriggers = new List<ComponentTrigger>();

    public virtual void CollisionEnter()
    {
    }

    public virtual void InfluenceEnter(ComponentBase collision)
    {
    }

    /// <summary>
    /// 移除
    /// </summary>
    public virtual void Dispose()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// A piece that can die dies; any other is disposed.
    /// </summary>
    public virtual void BeAttack()
    {
        if (this is IDeath death)
        {
            death.Death();
            return;
        }
        Dispose();
    }

    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        Enter(collision.gameObject.GetComponent<ComponentBase>(), TriggerEnmu.Collision);
    }

    public virtual void OnTriggerEnter2D(Collider2D collision)
    {
        Enter(collision.GetComponent<ComponentBase>(), TriggerEnmu.Trigger);
    }

    void Enter(ComponentBase component, TriggerEnmu triggerEnmu)
    {
        if (component == null)
        {
            return;
        }
        for (int i = 0; i < componentTriggers.Count; i++)
        {
            var trigger = componentTriggers[i];
            if (trigger.GetTriggerEnmu() == triggerEnmu
                && (trigger.canORno ? trigger.targetComponent.Contains(component.componentEnum) : !trigger.NotargetComponent.Contains(component.componentEnum)))
            {
                trigger.OneselfEvent();
                trigger.TargetEvent(component);
            }
        }
        if (CanTriggerEnum.Contains(component.componentEnum))
        {
            CollisionEnter();
        }
        if ((canORno && CanInfluenceComponent.Contains(component.componentEnum))
            || (!canORno && !NoInfluenceComponent.Contains(component.componentEnum)))
        {
            InfluenceEnter(component);
        }
    }
}
