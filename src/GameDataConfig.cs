/*
 * Editor-creatable asset holding one integer setting, WinAwardMoneny, which defaults to 100.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "GameConfigData/GameDataConfig")]
[System.Serializable]
public class GameDataConfig : ScriptableObject
{
    public int WinAwardMoneny = 100;
}
