/*
 * Editor-creatable asset holding a list of GameObject references, LevelsConfig, filled in the
 * inspector.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "GameConfigData/GameLevelsConfig")]
public class GameLevelsConfig : ScriptableObject
{
    public List<GameObject> LevelsConfig;
}
