/*
 * Handles back navigation from either the Escape key or any AceButton whose name contains
 * backButtoName. OnBackButtonPress walks MenusCombinations in order and swaps the first pair whose
 * DeactivateMenu is active, hiding backButton when isDisable is set. An active QuitMenu quits the
 * application.
 */
using UnityEngine;

[System.Serializable]
public class ActivateAndDeactivateMenu
{
    public GameObject DeactivateMenu;
    public GameObject ActivateMenu;
    public bool isDisable;
}

public class BackButtonHandler : MonoBehaviour {

    public ActivateAndDeactivateMenu[] MenusCombinations;
    public GameObject backButton;
    public GameObject QuitMenu;
    public string backButtoName = "Back";

    // Update is called once per frame
    public void Update () {

	    if(Input.GetKeyUp(KeyCode.Escape))
        {
            OnBackButtonPress();
        }
	
	}

    void OnEnable()
    {
        AceButton.buttonDown += OnButtonClick;
    }
    void OnDisable()
    {
        AceButton.buttonDown -= OnButtonClick;
    }

    void OnButtonClick(object obj,System.EventArgs args)
    {
        Debug.Log(obj.ToString());
        if (obj.ToString().Contains(backButtoName))
        {
            OnBackButtonPress();
        }
    }

    public void OnBackButtonPress()
    {
        AceEvents.playSingleshotsounds("Click",null);

        Vibration.Vibrate(5);
        foreach(ActivateAndDeactivateMenu m in MenusCombinations)
        {
            // The quit check sits inside the loop, so with an empty MenusCombinations it never
            // runs.
            if (QuitMenu != null)
            {
                if (QuitMenu.activeSelf)
                {
                    Application.Quit();
                }
            }
            if (m.DeactivateMenu.activeSelf)
            {
                if (m.isDisable)
                {
                    backButton.SetActive(false);
                }
                m.ActivateMenu.SetActive(true);
                m.DeactivateMenu.SetActive(false);
                // Returning here stops later pairs from also swapping on the same press.
                return;
            }
        }
    }

}
