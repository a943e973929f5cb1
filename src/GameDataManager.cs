/*
 * Holds the saved GameData, reading it through JsonTool on first access and then keeping that same
 * instance for all later reads and writes.
 */
using UnityEngine;

//游戏数据管理器
public class GameDataManager : AlveVioSingle<GameDataManager>
{
    private GameData gameData;
    public GameData GameData
    {
        get
        {
            if (gameData == null)
            {
                gameData = JsonTool.Read<GameData>();
            }
            return gameData;
        }
        set
        {
            gameData = value;
        }
    }
    public int MaxLevelIndex = 121;
}
