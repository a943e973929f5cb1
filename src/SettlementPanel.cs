/*
 * Result panel for the end of a level. Open reads SettlementPanelData and switches the win or lose
 * image, button group and award text. Init wires the buttons, and a shared flag lets only the
 * first restart, test, next or home click act until Open clears it again. Next and home play a
 * coin animation through PropsPanel, then change scene after 1.5 seconds. The total money text
 * follows RefreshMoneny events.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using UniRx;

public class SettlementPanel : BaseUI
{
  public Image[] winorloseImage;
  public Button restart;
  public Button nextlevel;
  public Button home;
  public Button jump;
  public Button three;
  public Button ten;
    //专门给程序测试使用的按钮
  public Button testRestart;
    public GameObject caidai;
  public Text awardMoneny_text;
  public Text sumMoneny_text;
  private GameObject winShowButs;
  private GameObject loseShowButs;
    /// <summary>
    /// 标记用户点击了任意按钮
    /// </summary>
  private bool IsSettlementAccordingly = false;
    //UI名称
    public override string UIPrefabName => "SettlementPanel";
    //UI说明
    public override string UIDescribe => "结算页面";

    public override void Init()
    {
        base.Init();
        restart.onClick.AddListener(()=>{
            if (IsSettlementAccordingly) return; IsSettlementAccordingly = true;
            GameManager.DirectReStart();
        });
        testRestart.onClick.AddListener(() =>
        {
            if (IsSettlementAccordingly) return; IsSettlementAccordingly = true;
            // The stored level is lowered by one and saved before NextLevel is called.
            GameDataManager.Get.GameData.GameLevel -= 1;
            JsonTool.Save(GameDataManager.Get.GameData);
            GameManager.NextLevel();
        });
        nextlevel.onClick.AddListener(() =>
        {
            if (IsSettlementAccordingly) return; IsSettlementAccordingly = true;
            // Coins fly from the next-level button to the total money text, with the configured
            // win award as the amount.
            UIManager.Get.OpenUI<PropsPanel>().MoneyCollectionAnimation(nextlevel.GetComponent<RectTransform>(), sumMoneny_text.transform.GetComponent<RectTransform>(), GameConfigManager.Get.GameDataConfig.WinAwardMoneny);
            // The 1.5 second delay lets the animation play, and the still-set flag blocks other
            // clicks until then.
            Observable.Timer(System.TimeSpan.FromSeconds(1.5)).Subscribe(_ =>{ GameManager.NextLevel(); });
        });
        home.onClick.AddListener(() =>
        {
            if (IsSettlementAccordingly) return; IsSettlementAccordingly = true;
            // The animation also starts from the next-level button here, then the main scene loads
            // after the same delay.
            UIManager.Get.OpenUI<PropsPanel>().MoneyCollectionAnimation(nextlevel.GetComponent<RectTransform>(), sumMoneny_text.transform.GetComponent<RectTransform>(), GameConfigManager.Get.GameDataConfig.WinAwardMoneny);
            Observable.Timer(System.TimeSpan.FromSeconds(1.5)).Subscribe(_ =>{ GameManager.GoMainLoadLevel(); });
        });
        // Ad buttons only show a tooltip and leave the flag alone, so they can be pressed any
        // number of times.
        jump.onClick.AddListener(() => { Tooltip.ShowTooltip("广告未准备好"); });
        three.onClick.AddListener(() => { Tooltip.ShowTooltip("广告未准备好"); });
        ten.onClick.AddListener(() => { Tooltip.ShowTooltip("广告未准备好"); });

        // The handler is registered before the event is sent, so refreshMonenyView can receive it.
        TypeEventSystem.Register<RefreshMoneny>(refreshMonenyView);
        TypeEventSystem.SendEvent(new RefreshMoneny());
    }

    protected  override void InitFindUI()
    {
        base.InitFindUI();
        // Both button groups are found by child name, and Open shows exactly one of them.
        winShowButs = transform.Find("winShowBut").gameObject;
        loseShowButs = transform.Find("loseShowBut").gameObject;
    }

    public override void Open(BaseUIData data = null)
    {
        base.Open(data);
        // Clearing the flag makes the buttons respond again each time the panel opens.
        IsSettlementAccordingly = false;
        // If data is null or of another type, the cast gives null and the next line throws.
        SettlementPanelData settlementPanelData = data as SettlementPanelData;
        // Index 0 is shown on a win and index 1 on a loss.
        winorloseImage[0].gameObject.SetActive(settlementPanelData.winORlose);
        winorloseImage[1].gameObject.SetActive(!settlementPanelData.winORlose);
        winShowButs.SetActive(settlementPanelData.winORlose);
        loseShowButs.SetActive(!settlementPanelData.winORlose);
        awardMoneny_text.gameObject.SetActive(settlementPanelData.winORlose);
        // The award text is filled even on a loss, where the line above keeps it hidden.
        awardMoneny_text.text = GameConfigManager.Get.GameDataConfig.WinAwardMoneny.ToString();
        
    }
    
    void refreshMonenyView(RefreshMoneny refreshMoneny)
    {
        sumMoneny_text.text = refreshMoneny.moneny.ToString();
    }
}
