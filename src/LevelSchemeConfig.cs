/*
 * Odin-serialized asset that maps each int key to an ordered list of LevelOneStep entries, created
 * from the GameConfigData menu.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Sirenix.OdinInspector;

[Serializable]
[CreateAssetMenu(menuName = "GameConfigData/" + "LevelSchemeConfig", fileName = "LevelSchemeConfig")]
public class LevelSchemeConfig : SerializedScriptableObject
{
    [DictionaryDrawerSettings(DisplayMode = DictionaryDisplayOptions.OneLine)]
    public Dictionary<int, List<LevelOneStep>> HitConfig;
}
