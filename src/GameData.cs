using System;
using UnityEngine;

/// <summary>
/// 游戏存储的数据
/// </summary>
[Serializable]
public class GameData
{
    /// <summary>
    /// 现阶段玩家的Money
    /// </summary>
    public int Moneny;

    /// <summary>
    /// 游戏当前阶段
    /// </summary>
    public int GameLevel = 1;
    
    /// <summary>
    /// 1-based like GameLevel. It picks the level to replay once GameLevel passes the configured
    /// level count.
    /// </summary>
    public int UpperLevelID = 1;

    /// <summary>
    /// 玩家正在使用的皮肤
    /// </summary>
    public int PlayCurrSkinID = 100;

    /// <summary>
    /// 敌人正在使用的皮肤
    /// </summary>
    public int EnemyCurrSkinId = 200;
}
