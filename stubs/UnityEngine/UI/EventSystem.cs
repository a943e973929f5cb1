// Stand-in for Unity's EventSystem, IDragHandler, IEndDragHandler and PointerEventData (not the engine): it keeps the selected object; the start's clicks go through Selectable.Press, its drags call the handlers.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        /// <summary>
        /// The first enabled EventSystem on an active object of the scene.
        /// </summary>
        public static EventSystem current
        {
            get
            {
                foreach (var eventSystem in FindObjectsOfType<EventSystem>())
                {
                    if (eventSystem.enabled)
                    {
                        return eventSystem;
                    }
                }
                return null;
            }
        }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        /// <summary>
        /// The pointer's screen point now, and where it was pressed.
        /// </summary>
        public Vector2 position { get; set; }

        public Vector2 pressPosition { get; set; }
    }
}
