// Stand-in for the Umeng analytics SDK's Analytics and GA classes (not the service): each call is recorded in Calls and logged.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
    public class Analytics
    {
        /// <summary>
        /// The calls since the last EngineLoop.Reset, as "name arguments..." separated by spaces, e.g. "StartLevel 3".
        /// </summary>
        public static readonly List<string> Calls = new List<string>();

        static Analytics()
        {
            EngineLoop.Resetting += Calls.Clear;
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Record("StartWithAppKeyAndChannelId", appKey, channelId);
        }

        public static void onPause()
        {
            Record("onPause");
        }

        public static void onResume()
        {
            Record("onResume");
        }

        public static void onKillProcess()
        {
            Record("onKillProcess");
        }

        protected static void Record(params string[] call)
        {
            string line = string.Join(" ", call);
            Calls.Add(line);
            Debug.Log("Umeng " + line);
        }
    }

    public class GA : Analytics
    {
        public static void StartLevel(string level)
        {
            Record("StartLevel", level);
        }

        public static void FinishLevel(string level)
        {
            Record("FinishLevel", level);
        }

        public static void FailLevel(string level)
        {
            Record("FailLevel", level);
        }
    }
}
