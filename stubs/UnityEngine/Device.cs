// Stand-in for Unity's Screen, SystemInfo and QualitySettings (not the engine).
using System;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class SystemInfo
    {
        public static int processorCount { get; set; } = Environment.ProcessorCount;
        public static int systemMemorySize { get; set; } = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }

    public static class QualitySettings
    {
        private static int level;

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true)
        {
            // Only the index is stored; applyExpensiveChanges is ignored and no setting is
            // applied.
            level = index;
        }
    }
}
