using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A UI button: a press raises buttonDown with the button object's name, and each listener acts on
/// the names it knows.
/// </summary>
public class AceButton : MonoBehaviour, IPointerDownHandler {
    public static System.EventHandler buttonDown;

    public void OnPointerDown(PointerEventData eventData) {
        if (buttonDown != null) {
            buttonDown(gameObject.name, null);
        }
    }
}
