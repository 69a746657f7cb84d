/*
 * Saves a screenshot on a key press, named with product name, resolution and a stored counter that
 * rises each capture so files differ.
 */
using UnityEngine;

public class takeScreenShot : MonoBehaviour
{
	public KeyCode key = KeyCode.G;
	string resolution;
    
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		if (Input.GetKeyDown (key))
		{
			resolution = "" + Screen.width + "X" + Screen.height;
			// The final argument 1 is the supersize factor, so the image matches screen
			// resolution.
			Application.CaptureScreenshot (Application.productName + "_ScreenShot-" +resolution+"-" + PlayerPrefs.GetInt ("number", 0) + ".png", 1);
			PlayerPrefs.SetInt ("number", PlayerPrefs.GetInt ("number", 0) + 1);
		}
    }
}
