// Stand-in for Unity's 2D physics: ForceMode2D (not the engine).
namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }
}
