/*
 * Holds LevelOneStep lists in two forms: an Odin-serialized dictionary keyed by string, and a
 * serializable pair of lists, one of LevelsSteps wrappers and one of level-name strings.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
[CreateAssetMenu(menuName = "GameConfigData/LevelHIntConfig")]
public class LevelHintConfig : SerializedScriptableObject {
    /// <summary>
    /// Unity's own serializer drops dictionaries, so SerializedScriptableObject lets Odin store
    /// this one.
    /// </summary>
    public Dictionary<string, List<LevelOneStep>> HintConfig = new Dictionary<string, List<LevelOneStep>>();
}

[System.Serializable]
public class LevelHintConfigJson
{
    public List<LevelsSteps> HintConfigJson = new List<LevelsSteps>();
    public List<string> HintConfigJsonLevelName = new List<string>();
}
[System.Serializable]
public class LevelsSteps
{
    public List<LevelOneStep> levelsSteps = new List<LevelOneStep>();
}
