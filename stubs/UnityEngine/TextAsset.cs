// Stand-in for Unity's TextAsset (not the engine): GameConfigManager names it; nothing reads one.
namespace UnityEngine
{
    public class TextAsset : Object
    {
    }
}
