/*
 * Makes objectToSelect the selected UI element each time this component is enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class setFirstSelectedObject : MonoBehaviour {
    public GameObject objectToSelect;
    
   void OnEnable ()
    {
        EventSystem.current.SetSelectedGameObject(objectToSelect);
    }

}
