/*
 * Static game-flow controller that keeps the GameState, the live level instance and the prefab it
 * came from. NextLevel, ReStart, DirectReStart and GoMainLoadLevel share one sequence: destroy the
 * current level, instantiate a prefab from GameLevelsConfig, call FindHaveLeading on a 0.01 s
 * timer, swap UI panels and set the state. Settlement ends a level: it locks the state, reports
 * the result, and after 2 s disposes components, shows the result panel and, on a win, advances
 * and saves progress. Money changes are saved at once and announced with RefreshMoneny.
 */
using System;
using UnityEngine;
using UniRx;


/// <summary>
/// 游戏状态
/// </summary>
public class GameManager
{
    /// <summary>
    /// 游戏状态
    /// </summary>
    public static GameState GameState;

    /// <summary>
    /// 当前关卡 用于关卡的创建
    /// </summary>
    private static GameObject CurrLevelGo;

    /// <summary>
    /// 当前关卡的资源 
    /// </summary>
    private static GameObject CurrLevelResource;

    /// <summary>
    /// 输的次数 点击重新开始游戏记次清除
    /// </summary>
    public static int LoseNum;

    /// <summary>
    /// 路下关卡预期路径 把Levels下的关卡文件复制进此文件中 
    /// </summary>
    private const string LEVELRESOURECEPATH = "Levels/";

    #region 金钱

    /// <summary>
    /// 增加金钱
    /// </summary>
    /// <param name="money"></param>
    /// <returns></returns>
    public static bool AddMoneny(int money)
    {
        // A negative amount is a spend; a spend larger than the balance returns false and changes
        // nothing. Example: with 30 money, AddMoneny(-50) returns false, while AddMoneny(-20)
        // leaves 10 and saves it.
        if (money < 0 && AlveVioSingle<GameDataManager>.Get.GameData.Moneny < Mathf.Abs(money)) return false;

        AlveVioSingle<GameDataManager>.Get.GameData.Moneny += money;

        JsonTool.Save<GameData>(AlveVioSingle<GameDataManager>.Get.GameData);

        TypeEventSystem.SendEvent<RefreshMoneny>();

        return true;
    }

    #endregion

    #region 游戏流程

    /// <summary>
    /// 进入下一关
    /// </summary>
    public static void NextLevel()
    {
        LoseNum = 0;

        if (CurrLevelGo) GameObject.Destroy((CurrLevelGo));

        // The prefab is always re-picked here, using the GameLevel that a win in Settlement has
        // already incremented.
        CurrLevelResource = GetLevelResource();
        CurrLevelGo = GameObject.Instantiate(CurrLevelResource);

        // FindHaveLeading runs after a short delay rather than right after Instantiate; the
        // closure reads CurrLevelGo when the timer fires.
        Observable.Timer(TimeSpan.FromSeconds(0.01f)).Subscribe(_ =>
        {
            CurrLevelGo.GetComponentInChildren<GameLevelController>().FindHaveLeading();

        });

        AlveVioSingle<UIManager>.Get.HideUI<SettlementPanel>();
        AlveVioSingle<UIManager>.Get.HideUI<HomePanel>();

        AlveVioSingle<UIManager>.Get.OpenUI<PlayingPanel>();

        GameState = global::GameState.Play;

        PlaySceneControl.ins.FBSendLevelEvent(LevelStart.Start, AlveVioSingle<GameDataManager>.Get.GameData.GameLevel.ToString());
        AlveVioSingle<StatisticsManager>.Get.StartLevel(AlveVioSingle<GameDataManager>.Get.GameData.GameLevel);
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    public static void ReStart()
    {
        // ReStart does nothing during Settlement, while DirectReStart has no such guard.
        if (GameState == GameState.Settlement) return;

        if (CurrLevelGo) GameObject.Destroy(CurrLevelGo);

        // The cached prefab is reused so a retry replays the same level; it is re-picked only when
        // empty, for example after a win cleared it.
        if (!CurrLevelResource) CurrLevelResource = GetLevelResource();
        CurrLevelGo = GameObject.Instantiate(CurrLevelResource);

        Observable.Timer(TimeSpan.FromSeconds(0.01f)).Subscribe(_ =>
        {
            CurrLevelGo.GetComponentInChildren<GameLevelController>().FindHaveLeading();

        });

        AlveVioSingle<UIManager>.Get.HideUI<SettlementPanel>();
        AlveVioSingle<UIManager>.Get.HideUI<HomePanel>();

        AlveVioSingle<UIManager>.Get.OpenUI<PlayingPanel>();


        GameState = GameState.Play;


    }
    /// <summary>
    /// 直接重玩
    /// </summary>
    public static void DirectReStart()
    {
        if (CurrLevelGo) GameObject.Destroy(CurrLevelGo);

        if (!CurrLevelResource) CurrLevelResource = GetLevelResource();
        CurrLevelGo = GameObject.Instantiate(CurrLevelResource);

        Observable.Timer(TimeSpan.FromSeconds(0.01f)).Subscribe(_ =>
        {
            CurrLevelGo.GetComponentInChildren<GameLevelController>().FindHaveLeading();

        });

        AlveVioSingle<UIManager>.Get.HideUI<SettlementPanel>();
        AlveVioSingle<UIManager>.Get.HideUI<HomePanel>();

        AlveVioSingle<UIManager>.Get.OpenUI<PlayingPanel>();


        GameState = GameState.Play;


    }

    /// <summary>
    /// 回主页
    /// </summary>
    public static void GoMainLoadLevel()
    {
        // The level is still built behind the home panel, but the state becomes Main, so
        // GameLevelController and HitPointer stay idle until StartGame.
        if (CurrLevelGo) GameObject.Destroy(CurrLevelGo);

        if (!CurrLevelResource) CurrLevelResource = GetLevelResource();

        CurrLevelGo = GameObject.Instantiate(CurrLevelResource);

        Observable.Timer(TimeSpan.FromSeconds(0.01f)).Subscribe(_ =>
        {
            CurrLevelGo.GetComponentInChildren<GameLevelController>().FindHaveLeading();

        });

        AlveVioSingle<UIManager>.Get.HideUI<SettlementPanel>();
        AlveVioSingle<UIManager>.Get.HideUI<PlayingPanel>();

        AlveVioSingle<UIManager>.Get.OpenUI<HomePanel>();

        GameState = GameState.Main;
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    public static void StartGame()
    {
        // StartGame instantiates nothing; it plays the level GoMainLoadLevel already loaded.
        AlveVioSingle<UIManager>.Get.HideUI<HomePanel>();
        AlveVioSingle<UIManager>.Get.OpenUI<PlayingPanel>();

        GameState = GameState.Play;
        PlaySceneControl.ins.FBSendLevelEvent(LevelStart.Start, AlveVioSingle<GameDataManager>.Get.GameData.GameLevel.ToString());
        AlveVioSingle<StatisticsManager>.Get.StartLevel(AlveVioSingle<GameDataManager>.Get.GameData.GameLevel);
    }

    /// <summary>
    /// 结算
    /// </summary>
    /// <param name="winorlose"></param>
    public static void Settlement(bool winorlose)
    {
        // This guard makes a second Settlement call in the same round return early, so the result
        // is reported and applied once.
        if (GameState == GameState.Settlement) return;

        GameState = GameState.Settlement;
        

        if (winorlose)
        {
            PlaySceneControl.ins.FBSendLevelEvent(LevelStart.Win, AlveVioSingle<GameDataManager>.Get.GameData.GameLevel.ToString());


            TypeEventSystem.SendEvent<GameWin>();
            

            // GameWin is sent at once, while the result panel and progress save wait 2 s.
            Observable.Timer(TimeSpan.FromSeconds(2f)).Subscribe(_ =>
            {

                // Clearing the cached prefab makes the next ReStart, DirectReStart or
                // GoMainLoadLevel pick the level for the new GameLevel.
                CurrLevelResource = null;

                CloseAllComponent();

                AlveVioSingle<UIManager>.Get.OpenUI<SettlementPanel>(new SettlementPanelData { winORlose = true });
                AlveVioSingle<UIManager>.Get.HideUI<PlayingPanel>();

                AlveVioSingle<StatisticsManager>.Get.FinishLevel(AlveVioSingle<GameDataManager>.Get.GameData.GameLevel);

                // Past the configured levels, UpperLevelID picks which prefab replays and wraps
                // around. Example: with 120 levels, GameLevel 121 and UpperLevelID 120, the ID
                // resets to 1 and then becomes 2, and GameLevel becomes 122.
                if (AlveVioSingle<GameDataManager>.Get.GameData.GameLevel-1 >= AlveVioSingle<GameConfigManager>.Get.GameLevelsConfig.LevelsConfig.Count)
                {
                    if(AlveVioSingle<GameDataManager>.Get.GameData.UpperLevelID>= AlveVioSingle<GameConfigManager>.Get.GameLevelsConfig.LevelsConfig.Count)
                    {
                        AlveVioSingle<GameDataManager>.Get.GameData.UpperLevelID = 1;
                        JsonTool.Save<GameData>(AlveVioSingle<GameDataManager>.Get.GameData);
                    }
                    AlveVioSingle<GameDataManager>.Get.GameData.UpperLevelID += 1;
                    
                }
                AlveVioSingle<GameDataManager>.Get.GameData.GameLevel += 1;
                JsonTool.Save<GameData>(AlveVioSingle<GameDataManager>.Get.GameData);

            });
        }
        else
        {

            PlaySceneControl.ins.FBSendLevelEvent(LevelStart.Lose, AlveVioSingle<GameDataManager>.Get.GameData.GameLevel.ToString());
            // LoseNum counts losses on the current level; in the code shown, only NextLevel resets
            // it.
            LoseNum++;
            Observable.Timer(TimeSpan.FromSeconds(2f)).Subscribe(_ =>
            {

                CloseAllComponent();
                Debug.Log("游戏失败");
                AlveVioSingle<UIManager>.Get.OpenUI<SettlementPanel>(new SettlementPanelData { winORlose = false });
                AlveVioSingle<UIManager>.Get.HideUI<PlayingPanel>();

                AlveVioSingle<StatisticsManager>.Get.FailLevel(AlveVioSingle<GameDataManager>.Get.GameData.GameLevel);
            });
        }

    }

    // 因为组件是调用dotween动画来切换场景 导致场景切换的时候 会还原组件到未实例化状态 导致场景清理出现问题
    public static void CloseAllComponent()
    {
        // Passing false finds only active ComponentBase objects, and each one is disposed before
        // the result panel opens.
        var components = UnityEngine.Object.FindObjectsOfType<ComponentBase>(false);
        foreach (var component in components)
        {
            component.Dispose();
        }
    }


    /// <summary>
    /// 获取关卡资源
    /// </summary>
    /// <returns></returns>
    static GameObject GetLevelResource()
    {
        // GameLevel is 1-based. Example: with 120 levels, GameLevel 5 uses index 4, and GameLevel
        // 130 uses LevelsConfig[UpperLevelID-1].
        if (AlveVioSingle<GameDataManager>.Get.GameData.GameLevel-1 < AlveVioSingle<GameConfigManager>.Get.GameLevelsConfig.LevelsConfig.Count)
        {
            return AlveVioSingle<GameConfigManager>.Get.GameLevelsConfig.LevelsConfig[AlveVioSingle<GameDataManager>.Get.GameData.GameLevel-1];
        }
        else
        {
            return AlveVioSingle<GameConfigManager>.Get.GameLevelsConfig.LevelsConfig[AlveVioSingle<GameDataManager>.Get.GameData.UpperLevelID-1];
        }
    }


    /// <summary>
    /// 获取对应关卡
    /// </summary>
    /// <param name="id">  关卡ID  </param>
    /// <returns></returns>
    public static void GetTargetLevelResourece(int id)
    {
        if (CurrLevelGo) GameObject.Destroy(CurrLevelGo);

        // This needs a scene object named "New Text" with a TextMesh. It loads from Resources,
        // e.g. id 7 gives "Levels/Level 7", and neither caches the prefab nor calls
        // FindHaveLeading.
        GameObject.Find("New Text").GetComponent<TextMesh>().text = id.ToString();
        CurrLevelGo = GameObject.Instantiate(Resources.Load<GameObject>(string.Format("{0}Level {1}", LEVELRESOURECEPATH, id)));

    }

    /// <summary>
    /// 演出专用
    /// </summary>
    /// <param name="id"></param>
    public static void GetTargetLevelResoureceSeny(int id)
    {
        if (CurrLevelGo) GameObject.Destroy(CurrLevelGo);

        // Uses the same Resources path as GetTargetLevelResourece, but also runs FindHaveLeading
        // so the loaded level can settle.
        CurrLevelGo = GameObject.Instantiate(Resources.Load<GameObject>(string.Format("{0}Level {1}", LEVELRESOURECEPATH, id)));
        Observable.Timer(TimeSpan.FromSeconds(0.01f)).Subscribe(_ =>
        {
            CurrLevelGo.GetComponentInChildren<GameLevelController>().FindHaveLeading();

        });
    }


    #endregion
}

/// <summary>
/// Play is the state that GameLevelController and HitPointer check before acting.
/// </summary>
public enum GameState
{
    Main,
    Play,
    Settlement,
}
