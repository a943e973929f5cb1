/*
 * Singleton that forwards level start, finish and fail events to GA; Init must run first to start
 * the session, with an empty channel id.
 */
using Umeng;
using UnityEngine;


public class StatisticsManager : AlveVioSingle<StatisticsManager>
{

    public StatisticsConfig.EventId EventId;


    private string channelName
    {
        get
        {
            // Calls a static Java method through AndroidJavaClass, which works only in an Android
            // player.
            AndroidJavaClass jc = new AndroidJavaClass("com.solrezo.install.GetAppTool");
            //调用android方法
            return jc.CallStatic<string>("GetchannelName");
        }
    }
    //初始化
    public void Init()
    {
        GA.StartWithAppKeyAndChannelId(StatisticsConfig.AppId, "");
        Debug.Log("UMeng Ok-----");
    }
    public void StartLevel(int level)
    {
        GA.StartLevel(LevelToString(level));
    }
    public void FinishLevel(int level)
    {
        GA.FinishLevel(LevelToString(level));
    }
    public void FailLevel(int level)
    {
        GA.FailLevel(LevelToString(level));
    }
    private string LevelToString(int level)
    {
        // Caps the reported level: 350 is sent as "200", while 57 is sent as "57".
        if (level > 200)
        {
            return "200";
        }
        return level.ToString();
    }
}
