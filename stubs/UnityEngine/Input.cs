// Stand-in for Unity's Input, Touch, TouchPhase and KeyCode (not the engine): touches are handed in by the start.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        /// <summary>
        /// A touch that begins at the screen point, seen until the end of the frame that runs next.
        /// </summary>
        public static void SimulateTouch(Vector2 screenPosition)
        {
            touches.Add(new Touch { position = screenPosition, phase = TouchPhase.Began });
        }

        /// <summary>
        /// Called by EngineLoop at the end of each frame and on Reset.
        /// </summary>
        public static void ClearTouches()
        {
            touches.Clear();
        }

        // A phone has no keyboard: no key is ever held.
        public static bool GetKey(KeyCode key)
        {
            return false;
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        UpArrow = 273,
        DownArrow = 274
    }
}
