using System.Collections.Generic;

/// <summary>
/// Base for the behaviours a ComponentBase registers; the bound component is fixed at construction
/// and the subclasses cast it back to their owner type.
/// </summary>
public abstract class ComponentTrigger
{
    public ComponentTrigger(ComponentBase component)
    {
        BindComponent = component;
    }    
    protected ComponentBase BindComponent;
    /// <summary>
    /// 接受其他组件的交互
    /// </summary>
    public virtual bool canORno => true;
    /// <summary>
    /// 触发方式
    /// </summary>
    public abstract TriggerEnmu GetTriggerEnmu();
    /// <summary>
    /// 组件对自身触发事件
    /// </summary>
    public abstract void OneselfEvent();
    /// <summary>
    /// 组件对其他组件产生影响时
    /// </summary>
    public abstract void TargetEvent(ComponentBase component);
    /// <summary>
    /// 响应组件枚举
    /// </summary>
    public virtual List<ComponentEnum> targetComponent => new List<ComponentEnum>();
    /// <summary>
    /// 无响应组件枚举
    /// </summary>
    public virtual List<ComponentEnum> NotargetComponent => new List<ComponentEnum>();    
}
