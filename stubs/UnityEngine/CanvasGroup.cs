// Stand-in for Unity's CanvasGroup (not the engine).
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}
