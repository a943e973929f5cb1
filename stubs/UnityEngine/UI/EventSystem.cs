// Stand-in for Unity's EventSystem (not the engine): it keeps the selected object; the start's clicks go through Selectable.Press.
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
}
