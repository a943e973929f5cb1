/*
 * Base for panels driven by UIManager: Init runs once after the panel is instantiated and calls
 * InitFindUI, Open and Hide toggle the GameObject, and Clear is a hook run before removal.
 */
using UnityEngine;

public abstract class BaseUI : MonoBehaviour
{
    //预制路径
    public abstract string UIPrefabName { get;}
    //ui描述
    public abstract string UIDescribe { get;}

    /// <summary>
    /// Overrides should call base.Init so InitFindUI still runs.
    /// </summary>
    public virtual void Init()
    {
        InitFindUI();
    }

    //界面关闭的时候
    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
    //界面打开的时候
    public virtual void Open(BaseUIData data=null)
    {
        gameObject.SetActive(true);
    }
    //界面清除的时候
    public virtual void Clear()
    {
    }
    //初始化方法
    protected virtual void InitFindUI()
    {

    }
}
