// Stand-in for Unity's UI CanvasScaler and layout groups (not the engine): settings only, no layout is computed.
namespace UnityEngine.UI
{
    public class CanvasScaler : MonoBehaviour
    {
        public float matchWidthOrHeight;
    }

    public abstract class LayoutGroup : MonoBehaviour
    {
    }

    public class HorizontalLayoutGroup : LayoutGroup
    {
    }
}
