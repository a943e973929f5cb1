/*
 * Handles the in-level panel: restart, next, skip and home buttons, plus a cooldown on restarts.
 * intervalTimeInedx counts up in Update and is clamped at intervalTime, so a restart is allowed
 * only when the counter equals intervalTime, and a restart resets it to 0. Open fills the counter,
 * so the first restart after opening works at once. Open also sets the level label and makes the
 * jump button pulse once three or more losses are counted.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlayingPanel : BaseUI
{
    public Text level_text;

    public Button ReStart;

    public Button Next;

    public Button GoHome;

    public Button jump;

    public float intervalTime=2;

    private float intervalTimeInedx;

    public override string UIPrefabName
    {
        get { throw new System.NotImplementedException(); }
    }

    public override string UIDescribe
    {
        get { throw new System.NotImplementedException(); }
    }
    public override void Init()
    {
        base.Init();
        ReStart.onClick.AddListener(() =>
        {
            // With intervalTime 2, a restart leaves the counter at 0. It climbs by deltaTime each
            // frame and is clamped to 2 once it passes 2, so the next restart works about two
            // seconds later.
            if (intervalTimeInedx == intervalTime)
            {
                GameManager.ReStart();
                intervalTimeInedx = 0;
            }
            else
            {
               Tooltip.ShowTooltip("等一会在点我！");
            }
        });

        Next.onClick.AddListener(() =>
        {
            GameManager.Settlement(true);
        }); 
        
        jump.onClick.AddListener(() =>
        {
            // Skip is ignored during settlement. Otherwise it advances the stored level, saves it
            // and loads the next level, even when the cooldown branch only showed the tooltip.
            if ( GameManager.GameState == GameState.Settlement)
            {
                return;
            }
            if (intervalTimeInedx == intervalTime)
            {
                GameManager.ReStart();
                intervalTimeInedx = 0;
            }
            else
            {
                Tooltip.ShowTooltip("等一会在点我！");
                
            }

            GameDataManager.Get.GameData.GameLevel += 1;
            JsonTool.Save(GameDataManager.Get.GameData);
            GameManager.NextLevel();
            
        });
        
        GoHome.onClick.AddListener(() =>
        {
            if (GameManager.GameState == GameState.Settlement)
            {
                return;
            }
            
            GameManager.GoMainLoadLevel();
        });
    }

    public override void Open(BaseUIData data = null)
    {
        base.Open(data);
        intervalTimeInedx = intervalTime;
        level_text.text=$"第{GameDataManager.Get.GameData.GameLevel}关";
        if (GameManager.LoseNum >= 3)
        {
            // Tagging the endless yoyo tween with an id lets a later Open kill it in the else
            // branch and restore the scale.
            jump.transform.DOScale(1.4f, 0.5f).SetLoops(-1, LoopType.Yoyo).SetId("da");
        }
        else
        {
            DOTween.Kill("da");
            jump.transform.localScale = Vector3.one;
        }

    }

    
    private void Update()
    {
        if (intervalTimeInedx<intervalTime)
        {
            intervalTimeInedx+=Time.deltaTime;
            return;
        }

        intervalTimeInedx = intervalTime;
    }
}
