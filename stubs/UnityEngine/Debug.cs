// Stand-in for Unity's Debug (not the engine): messages go to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Out.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Out.WriteLine(exception);
        }

        // Unity draws these lines in the editor only.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0)
        {
        }
    }
}
