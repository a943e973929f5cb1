/*
 * Sends messages to Debug.Log only while the static WhetherOpen flag is true.
 */
using UnityEngine;

public class LogHelper
{
    //false 关闭日志显示
    public static bool WhetherOpen = true;

    public static void Log(object message)
    {
        if (WhetherOpen)
        {
            Debug.Log(message);
        }
    }
}
