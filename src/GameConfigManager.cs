using UnityEngine;

/// <summary>
/// 配置数据管理器
/// </summary>
public class GameConfigManager : AlveVioSingle<GameConfigManager>
{
    /// <summary>
    /// 皮肤配置
    /// </summary>
    public ShopSkinConfig ShopSkinConfig;

    /// <summary>
    /// 游戏数据配置
    /// </summary>
    public GameDataConfig GameDataConfig;

    /// <summary>
    /// 关卡物体
    /// </summary>
    public GameLevelsConfig GameLevelsConfig;
    
    public TextAsset LevelHintConfig;
}
