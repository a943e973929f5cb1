/*
 * Skin asset holding the player and enemy SkinConfig lists. FindSkinPfb searches player skins
 * first, then enemy skins, and returns the first SkinGo whose SkinID matches, or null if none
 * does. Because of that order, an ID present in both lists resolves to the player entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 皮肤开关
/// </summary>
[CreateAssetMenu(menuName = "GameConfigData/" + "ShopSkinConfig")][Serializable]
public class ShopSkinConfig : ScriptableObject
{
    public List<SkinConfig> PlayskinConfigs;
    public List<SkinConfig> EnemyskinConfigs;

    public GameObject FindSkinPfb(int skinId)
    {
        foreach (var i in PlayskinConfigs)
        {
            if (skinId == i.SkinID) return i.SkinGo;
        }

        foreach (var i in EnemyskinConfigs)
        {
            if (skinId == i.SkinID) return i.SkinGo;
        }
        return null;
    }
}


[Serializable]
public class SkinConfig
{
    /// <summary>
    /// id
    /// </summary>
    public int SkinID;

    /// <summary>
    /// Go资源物体
    /// </summary>
    public GameObject SkinGo;
    
    /// <summary>
    /// Icon资源物体
    /// </summary>
    public Sprite SkinIcon;
    
    /// <summary>
    /// 物体价格 0代表不能购买
    /// </summary>
    public int Price = 100;
}
