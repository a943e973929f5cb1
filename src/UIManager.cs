/*
 * Opens panels by type. The first OpenUI<T> loads the prefab "UIPrefab/" plus the class name,
 * instantiates it under the chosen UIRoot layer, runs Init and caches it in ExistUI; later calls
 * reuse the cached panel. Each open pushes the panel on Stack, and hide or clear pop it only when
 * it is on top. ClearUI destroys the panel and drops it from the cache.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : AlveVioSingle<UIManager>
{
    /// <summary>
    /// UI预制对象路径
    /// </summary>
    public const string UIPrefabPath = "UIPrefab/";

    //已经打开UI存储
    private Dictionary<System.Type, BaseUI> ExistUI = new Dictionary<System.Type, BaseUI>();
    /// <summary>
    /// Each OpenUI pushes, even for a panel already open, so a panel can appear on Stack more than
    /// once.
    /// </summary>
    private Stack<BaseUI> Stack = new Stack<BaseUI>();

    UIRoot root;
    /// <summary>
    /// Creates the UIRoot prefab on first use and keeps it across scene loads.
    /// </summary>
    UIRoot uIRoot
    {
        get
        {
            if (root == null)
            {
                var ui = Instantiate(Resources.Load<GameObject>(UIPrefabPath + "UIRoot"));
                DontDestroyOnLoad(ui);
                root = ui.GetComponent<UIRoot>();
            }
            return root;
        }
    }
    private void Awake()
    {

    }
    /// <summary>
    /// 打开UI
    /// </summary>
    /// <typeparam name="T">UI类型</typeparam>
    /// <param name="data">ui打开数据</param>
    public T OpenUI<T>(BaseUIData data=null,UILevel uILevel = UILevel.Default) where T : BaseUI
    { //获取UI名
        System.Type type = typeof(T);
        // A cached panel is reopened without reloading or Init, and the uILevel argument has no
        // effect on this path.
        if (ExistUI.TryGetValue(type, out BaseUI baseUI))
        {
            OpenUI(baseUI, data);
            return baseUI as T;
        }
        else//没有打开过
        {
            //加载预制体
            GameObject obj = Resources.Load<GameObject>(UIPrefabPath + type.Name);
            //添加到UI根节点
            obj = uIRoot.AddUI(obj,uILevel);
            //获取预制体行为脚本
            var ui = obj.GetComponent<BaseUI>() as T;
            //初始化ui
            ui.Init();
            // Init comes before Open, so InitFindUI has run before the panel first opens.
            OpenUI(ui, data);
            ExistUI.Add(type, ui);
            return ui;
        }
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    /// <typeparam name="T">UI类型</typeparam>
    public void HideUI<T>() where T : BaseUI
    {
        System.Type type = typeof(T);
        if (ExistUI.TryGetValue(type, out BaseUI baseUI))
        {
            HideUI(baseUI);
        }
        else
        {
            Debug.LogWarning(type.Name + " --- 此UI还未被打开过 ");
        }
    }
    /// <summary>
    /// 清理UI
    /// </summary>
    /// <typeparam name="T">UI类型</typeparam>
    public void ClearUI<T>() where T : BaseUI
    {
        System.Type type = typeof(T);
        if (ExistUI.TryGetValue(type, out BaseUI baseUI))
        {
            ClearUI(baseUI);
        }
        else
        {
            Debug.LogWarning(type.Name + " --- 此UI还未被打开过 ");
        }
    }
    /// <summary>
    /// 关闭Stack最后打开的ui
    /// </summary>
    public void HideStackLastUI()
    {
        if (Stack.Count <=0)
        {
            return;
        }
        // Only pops and hides; the panel stays in ExistUI and can be reopened.
        Stack.Pop().Hide();
    }


    /// <summary>
    /// 获取打开过的面板脚本
    /// </summary>
    public T GetPanel<T>() where T : BaseUI
    {
        System.Type type = typeof(T);

        if (ExistUI.TryGetValue(type, out BaseUI baseUI))
        {
            return baseUI as T;
        }
        else
        {
            Debug.LogWarning(type.Name + " --- 此UI还未被打开过 ");
            // A panel never opened is created and then hidden, so the returned panel is inactive;
            // HideUI pops it because it is on top.
            var panel= OpenUI<T>();
            HideUI<T>();
            return panel;
        }
    }
    /// <summary>
    /// ui打开
    /// </summary>
    /// <param name="ui">打开ui对象</param>
    private void OpenUI(BaseUI ui,BaseUIData data = null)
    {
        ui.Open(data);
        Stack.Push(ui);
    }

    private void HideUI(BaseUI ui)
    {
        ui.Hide();
       
        // A panel hidden while not on top keeps its Stack entry, so HideStackLastUI may later pop
        // it again.
        if (Stack.Count > 0 && Stack.Peek() == ui)
        {
            Stack.Pop();
        }
    }
    private void ClearUI(BaseUI ui)
    {
        ui.Clear();
        // Matches by GameObject name; when the panel is not on top, Clear runs but the object is
        // kept and stays cached.
        if (Stack.Count > 0 && Stack.Peek().name == ui.name)
        {
            Stack.Pop();
            Destroy(ui.gameObject);
            // The key removed is the component's runtime type, which matches the cache key only
            // when it equals the T used to open it.
            ExistUI.Remove(ui.GetType());
        }
    }
}
