/*
 * Survives scene loads and reports the app's pause, resume and quit events to Umeng Analytics.
 */
using UnityEngine;
using Umeng;

public class UmengAndroidLifeCycleCallBack : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Analytics.onPause();
        }
        else
        {
            Analytics.onResume();
        }
    }

    void OnApplicationQuit()
    {
        Analytics.onKillProcess();
    }
}
