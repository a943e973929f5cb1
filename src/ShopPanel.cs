/*
 * Skin shop with one paged grid for player skins and one for enemy skins, six cells per page. Init
 * builds the grids once from the shop config, maps each SkinConfig to its cell, and wires the tab
 * toggles, the close button and two unlock buttons; Open refreshes which cells are unlocked.
 * Unlock state is kept in PlayerPrefs keyed by the skin ID as text, while the current skin IDs
 * live in the game data that SwitchSkin saves. shopSkinSelectedEnum, set by the tab toggles,
 * decides which side UnlockSkin works on.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Lean.Pool;
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : BaseUI
{
    private Toggle playToggle;
    private Toggle enemyToggle;
    private Transform playShopPanel;
    private Transform enemyShopPanel;
    private Button closePanelBut;
    private Button randUnlockBut;
    private Button adUnlockBut;

    public GameObject skinGrid;

    private Text sumMoneny_text;

    private Dictionary<SkinConfig, ShopSkinGrid> PlaySkinConfigGird;
    private Dictionary<SkinConfig, ShopSkinGrid> EnemySkinConfigGird;
    private SKinEnum shopSkinSelectedEnum;

    /// <summary>
    /// The one preview model shown in the shop, shared by both tabs; SwitchSkin returns it to the
    /// pool before spawning the next.
    /// </summary>
    private GameObject RoleGo;

    private const string SkinPath = "Skin/Play/主角皮肤";

    public override string UIPrefabName => null;

    public override string UIDescribe => null;

    public override void Init()
    {
        base.Init();
        // Both maps must exist before GenerateGrid fills them and before any toggle handler reads
        // them.
        PlaySkinConfigGird = new Dictionary<SkinConfig, ShopSkinGrid>();
        EnemySkinConfigGird = new Dictionary<SkinConfig, ShopSkinGrid>();
        //关闭面板
        closePanelBut.onClick.AddListener(() => { UIManager.Get.HideUI<ShopPanel>(); });
        //默认开始时 显示玩家商店面板，隐藏敌人商店面板
        enemyShopPanel.gameObject.SetActive(false);
        //Toggle切换，切换时隐藏另一个面板
        playToggle.onValueChanged.AddListener((bool changed) =>
        {
            playShopPanel.gameObject.SetActive(changed);
            // Turning the play tab off sets Enemy, the same value the enemy handler sets when it
            // turns on, so whichever of the two runs last, the result agrees.
            this.shopSkinSelectedEnum = changed == true ? SKinEnum.Play : SKinEnum.Enemy;
            RefreshCurrSkinView(PlaySkinConfigGird, GameDataManager.Get.GameData.PlayCurrSkinID);
            // Jumps to the page holding the current skin at index / 6, e.g. index 13 lands on page
            // 2; if the ID is not found, FindIndex gives -1, and -1 / 6 is 0 in C#, so page 0.
            playShopPanel.GetComponentInChildren<ScrollPageTool>().ChangePage(GameConfigManager.Get.ShopSkinConfig.PlayskinConfigs.FindIndex(0,(x)=>x.SkinID== GameDataManager.Get.GameData.PlayCurrSkinID) / 6, false);
        });
        enemyToggle.onValueChanged.AddListener((bool changed) =>
        {
            enemyShopPanel.gameObject.SetActive(changed == true);
            this.shopSkinSelectedEnum = changed == true ? SKinEnum.Enemy : SKinEnum.Play;
            RefreshCurrSkinView(EnemySkinConfigGird, GameDataManager.Get.GameData.EnemyCurrSkinId);
            enemyShopPanel.GetComponentInChildren<ScrollPageTool>().ChangePage(GameConfigManager.Get.ShopSkinConfig.EnemyskinConfigs.FindIndex(0, (x) => x.SkinID == GameDataManager.Get.GameData.EnemyCurrSkinId) / 6, false);
        });

        GenerateGrid();

        // Set after the grids exist, so the play handler, if this changes the value, selects the
        // current skin on cells that are already built.
        playToggle.isOn = true;

        adUnlockBut.onClick.AddListener(()=> {
            // Unlocks without spending coins.
            UnlockSkin();
        });
        randUnlockBut.onClick.AddListener(()=> {
            // Charges 2000 first and goes on only when AddMoneny returns true.
            bool b= GameManager.AddMoneny(-2000);
            if (b)
            {
                if (!UnlockSkin())
                {
                    Tooltip.ShowTooltip("已经全部解锁");
                    Debug.Log("已经全部解锁");
                    // Refunds the 2000 when every skin of the tab was already unlocked.
                    GameManager.AddMoneny(2000);
                }
            }
            else
            {
                Tooltip.ShowTooltip("钱不够了");
                Debug.Log("钱不够了");
            }
            
        });

        TypeEventSystem.Register<RefreshMoneny>(refreshMonenyView);
        // Sends one event right after registering, so refreshMonenyView writes the text once
        // during Init.
        TypeEventSystem.SendEvent(new RefreshMoneny());
    }
    protected override void InitFindUI()
    {
        // Children are looked up by name, so renaming any of them in the prefab makes Find return
        // null and this method throw.
        playToggle = transform.Find("playToggle").GetComponent<Toggle>();
        enemyToggle = transform.Find("enemyToggle").GetComponent<Toggle>();
        playShopPanel = transform.Find("playShopPanel");
        enemyShopPanel = transform.Find("enemyShopPanel");
        closePanelBut = transform.Find("closePanelBut").GetComponent<Button>();
        adUnlockBut = transform.Find("adUnlock").GetComponent<Button>();
        randUnlockBut = transform.Find("randUnlock").GetComponent<Button>();
        sumMoneny_text = transform.Find("总金币/Text (1)").GetComponent<Text>();
    }
    public override void Open(BaseUIData data = null)
    {
        base.Open(data);
        // Re-reads unlock state from PlayerPrefs on every open.
        RefreshGridView();
    }
    private void GenerateGrid()
    {
        // Page 0 already exists in the layout, and each pass clones it to add one more page. (Count
        // - 1) / 6 extra pages gives one page per six skins, e.g. 13 skins give 3 pages and 12
        // give 2.
        for (int i = 1; i <= (GameConfigManager.Get.ShopSkinConfig.PlayskinConfigs.Count - 1) / 6; i++)
        {
            Instantiate(playShopPanel.GetComponentInChildren<LayoutGroup>().transform.GetChild(0), playShopPanel.GetComponentInChildren<LayoutGroup>().transform);
        }
        for (int i = 1; i <= (GameConfigManager.Get.ShopSkinConfig.EnemyskinConfigs.Count - 1) / 6; i++)
        {
            Instantiate(enemyShopPanel.GetComponentInChildren<LayoutGroup>().transform.GetChild(0), enemyShopPanel.GetComponentInChildren<LayoutGroup>().transform);
        }


        int count = 0;
        foreach (var skinConfig in GameConfigManager.Get.ShopSkinConfig.PlayskinConfigs)
        {
            // count / 6 chooses the page, e.g. the seventh skin (count 6) goes to page 1.
            ShopSkinGrid skinGrid_Item = Instantiate(skinGrid, playShopPanel.GetComponentInChildren<LayoutGroup>().transform.GetChild(count / 6)).GetComponent<ShopSkinGrid>();
            skinGrid_Item.SetData(skinConfig, SKinEnum.Play, SwitchSkin, playShopPanel.GetComponent<ToggleGroup>());
            // Add throws if the same SkinConfig appears twice in the config list.
            PlaySkinConfigGird.Add(skinConfig, skinGrid_Item);
            count++;
        }
        // The page count here must match the number of pages made above, (Count - 1) / 6 + 1.
        playShopPanel.GetComponentInChildren<ScrollPageTool>().InitManager((GameConfigManager.Get.ShopSkinConfig.PlayskinConfigs.Count - 1) / 6+1, 1, 0);
        count = 0;
        foreach (var skinConfig in GameConfigManager.Get.ShopSkinConfig.EnemyskinConfigs)
        {
            ShopSkinGrid skinGrid_Item = Instantiate(skinGrid, enemyShopPanel.GetComponentInChildren<LayoutGroup>().transform.GetChild(count / 6)).GetComponent<ShopSkinGrid>();
            skinGrid_Item.SetData(skinConfig, SKinEnum.Enemy, SwitchSkin, enemyShopPanel.GetComponent<ToggleGroup>());
            EnemySkinConfigGird.Add(skinConfig, skinGrid_Item);
            count++;
        }
        enemyShopPanel.GetComponentInChildren<ScrollPageTool>().InitManager((GameConfigManager.Get.ShopSkinConfig.EnemyskinConfigs.Count - 1) / 6+1, 1, 0);
    }

    /// <summary>
    /// 换皮时标记是玩家还是敌人
    /// </summary>
    /// <param name="sKinEnum">皮肤是谁的</param>
    /// <param name="skin">要换成的皮肤ICON</param>
    private void SwitchSkin(SKinEnum sKinEnum, SkinConfig skin)
    {
        if (RoleGo != null)
        {
            LeanPool.Despawn(RoleGo);
        }
        RoleGo = LeanPool.Spawn(skin.SkinGo);
        // The preview always appears at this fixed world position.
        RoleGo.transform.position = new Vector3(27.80736f, -7.766284f);
        switch (sKinEnum)
        {
            case SKinEnum.Play:
                GameDataManager.Get.GameData.PlayCurrSkinID = skin.SkinID;
                // FindObjectsOfType finds only active objects, so inactive characters are not told
                // here.
                var peoples = FindObjectsOfType<LeadingPersonComponent>();
                foreach (var item in peoples)
                {
                    item.SwitchSkin();
                }
                break;
            case SKinEnum.Enemy:
                GameDataManager.Get.GameData.EnemyCurrSkinId = skin.SkinID;
                var badpeoples = FindObjectsOfType<BadPersonComponent>();
                foreach (var item in badpeoples)
                {
                    item.SwitchSkin();
                }
                break;
            default:
                break;
        }
        // Saves the new current-skin ID straight away.
        JsonTool.Save(GameDataManager.Get.GameData);
    }
    /// <summary>
    /// 刷新 Grid 状态
    /// 确认到巡皮肤是否解锁
    /// </summary>
    private void RefreshGridView()
    {
        foreach (var pair in PlaySkinConfigGird)
        {
            // ID 100 always counts as unlocked; any other player skin is unlocked only when
            // PlayerPrefs holds 1 under its ID, e.g. key "103" = 1, and a missing key reads as 0.
            pair.Value.RefreshView(pair.Key.SkinID == 100 ? true : PlayerPrefs.GetInt(pair.Key.SkinID.ToString(), 0) == 1 ? true : false);
        }
        foreach (var pair in EnemySkinConfigGird)
        {
            // The same rule applies to enemy skins, with 200 as the always-unlocked ID; both sides
            // share one PlayerPrefs key space.
            pair.Value.RefreshView(pair.Key.SkinID == 200 ? true : PlayerPrefs.GetInt(pair.Key.SkinID.ToString(), 0) == 1 ? true : false);
        }
    }
    /// <summary>
    /// 把当前正在使用的皮肤置为选中
    /// </summary>
    private void RefreshCurrSkinView(Dictionary<SkinConfig, ShopSkinGrid> pairs, int id)
    {
        foreach (var pair in pairs)
        {
            // If no ID matches, no cell is selected.
            if (pair.Key.SkinID == id)
            {
                pair.Value.SetCurrSkin();
            }
        }
    }
    private bool UnlockSkin()
    {
        List<SkinConfig> noUnlockSkin = new List<SkinConfig>();
        switch (shopSkinSelectedEnum)
        {
            case SKinEnum.Play:
                foreach (var pair in PlaySkinConfigGird)
                {
                    // Locked means not ID 100 and a stored 0 or no key at all.
                    if (pair.Key.SkinID != 100 && PlayerPrefs.GetInt(pair.Key.SkinID.ToString(), 0) == 0)
                    {
                        noUnlockSkin.Add(pair.Key);
                    }
                }
                if (noUnlockSkin.Count == 0)
                {
                    Tooltip.ShowTooltip("已经全部解锁");
                    Debug.Log("已经全部解锁 ");
                    return false;
                }
                break;
            case SKinEnum.Enemy:
                foreach (var pair in EnemySkinConfigGird)
                {
                    if (pair.Key.SkinID != 200 && PlayerPrefs.GetInt(pair.Key.SkinID.ToString(), 0) == 0)
                    {
                        noUnlockSkin.Add(pair.Key);
                    }
                }
                if (noUnlockSkin.Count == 0)
                {
                    Tooltip.ShowTooltip("已经全部解锁");
                    Debug.Log("已经全部解锁 ");
                    return false;
                }
                break;
            default:
                break;
        }
        // Range with int bounds excludes the upper one, so each locked skin is equally likely,
        // e.g. 3 locked skins give index 0, 1 or 2.
        int unlockIndex = UnityEngine.Random.Range(0, noUnlockSkin.Count);
        PlayerPrefs.SetInt(noUnlockSkin[unlockIndex].SkinID.ToString(), 1);
        switch (shopSkinSelectedEnum)
        {
            case SKinEnum.Play:
                // Scrolls to the page of the skin just unlocked so it is visible.
                playShopPanel.GetComponentInChildren<ScrollPageTool>().ChangePage(GameConfigManager.Get.ShopSkinConfig.PlayskinConfigs.FindIndex(0, (x) => x.SkinID == noUnlockSkin[unlockIndex].SkinID) / 6, false);
                break;
            case SKinEnum.Enemy:
                enemyShopPanel.GetComponentInChildren<ScrollPageTool>().ChangePage(GameConfigManager.Get.ShopSkinConfig.EnemyskinConfigs.FindIndex(0, (x) => x.SkinID == noUnlockSkin[unlockIndex].SkinID) / 6, false);
                break;
            default:
                break;
        }
        // Redraws the masks so the new skin shows as unlocked.
        RefreshGridView();
        return true;
    }
    private void refreshMonenyView(RefreshMoneny refreshMoneny)
    {
        // Shows the value carried by the event, not one read from elsewhere.
        sumMoneny_text.text = refreshMoneny.moneny.ToString();
    }
}
