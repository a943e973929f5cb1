// Stand-in for Unity's RectTransform (not the engine): a UI object's transform with a size.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        [SerializeField]
        Vector2 m_SizeDelta = new Vector2(100, 100);

        public Vector2 sizeDelta
        {
            get => m_SizeDelta;
            set => m_SizeDelta = value;
        }

        public Rect rect => new Rect(-m_SizeDelta.x / 2, -m_SizeDelta.y / 2, m_SizeDelta.x, m_SizeDelta.y);
    }
}
