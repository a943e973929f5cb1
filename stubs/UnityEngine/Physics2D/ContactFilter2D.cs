// Stand-in for Unity's 2D physics: ContactFilter2D (not the engine).
namespace UnityEngine
{
    [System.Serializable]
    public struct ContactFilter2D
    {
        public bool useTriggers;
    }
}
