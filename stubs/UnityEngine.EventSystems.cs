// Stand-in for the Unity engine's event system (namespace UnityEngine.EventSystems): the enabled
// EventSystem keeps the selected object, and the host delivers pointer presses.
namespace UnityEngine.EventSystems {
    public class EventSystem : MonoBehaviour {
        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject { get; private set; }

        void OnEnable() {
            current = this;
        }

        void OnDisable() {
            if (current == this) current = null;
        }

        public void SetSelectedGameObject(GameObject selected) {
            currentSelectedGameObject = selected;
        }
    }

    public class PointerEventData { }

    public interface IPointerDownHandler {
        void OnPointerDown(PointerEventData eventData);
    }
}
