/*
 * Plays a coin fly-in. InitFindUI finds the moneyIcon template and hides it.
 * MoneyCollectionAnimation spawns pooled copies of that template, moves them from the start point
 * to the end point, and returns each one to the pool when it arrives.
 */
using DG.Tweening;
using Lean.Pool;
using UnityEngine;

public class PropsPanel : BaseUI
{
    private GameObject MoneyIcon;
    public override string UIPrefabName
    {
        get { throw new System.NotImplementedException(); }
    }

    public override string UIDescribe
    {
        get { return "金币飞行动画UI"; }
    }

    protected override void InitFindUI()
    {
        base.InitFindUI();
        MoneyIcon = transform.Find("moneyIcon").gameObject;
        MoneyIcon.SetActive(false);
    }
    
    /// <summary>
    /// 产生金币飞行动画
    /// </summary>
    public void MoneyCollectionAnimation(RectTransform startTransform,RectTransform endTransform,int money)
    {
        bool isOne = false;
        // Fifteen icons are spawned. Each passes through a random point offset from the start,
        // then goes on to the end, taking one second in total.
        for (int i = 0; i < 15; i++)
        {
            GameObject icon = LeanPool.Spawn(MoneyIcon,transform);
            icon.GetComponent<RectTransform>().position = startTransform.position;
            Debug.Log(endTransform.position);
            Debug.Log(startTransform.position);
            icon.GetComponent<RectTransform>().DOPath(
                new Vector3[]{startTransform.position+new Vector3(Random.Range(-140,140),Random.Range(-40,-120),0),endTransform.position},
                 1,
                PathType.Linear,
                PathMode.Full3D,
                10)
                .SetEase(Ease.Linear)
                .OnComplete(() =>          // 完成回调
                {
                    LeanPool.Despawn(icon);//创建一个图片,回收
                    // The flag is shared by all fifteen callbacks, so money is added once, by
                    // whichever icon lands first, rather than once per icon.
                    if (!isOne)
                    {
                        GameManager.AddMoneny(money);
                        isOne = true;
                    }
                });
        }
    }
}
