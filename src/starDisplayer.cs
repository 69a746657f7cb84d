/*
 * Turns on as many star objects as the count stored under playerPrefs plus "_stars".
 */
using UnityEngine;

public class starDisplayer : MonoBehaviour {
	public GameObject[] stars;
	public string playerPrefs;
	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < PlayerPrefs.GetInt (playerPrefs + "_stars", 0); i++) {
			stars [i].SetActive (true);
		}
	}
}
