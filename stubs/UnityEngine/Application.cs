// Stand-in for Unity's Application (not the engine).
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string dataPath { get; set; } = Path.GetFullPath("data");
    }
}
