/*
 * Runs a four-step daily reward menu from PlayerPrefs: AlreadyGivenDayCount counts claims, and a
 * key named after the day of the year marks that a reward was paid that day. Start skips to the
 * main menu when four claims are made or today is marked, and opens the next day's slot. Each day
 * button calls CheckPlayerDaysPlayed, which pays 10, 20, 30 or 40 coins by claim count through
 * giveMoney.
 */
using UnityEngine;

public class dailyBonus : MonoBehaviour {
	public GameObject mainMenu, dailerewardmenu;
	public GameObject[] dayLocks;

	void Start ()
	{
		if (PlayerPrefs.GetInt ("AlreadyGivenDayCount", 0) >= 4) {
			gotToMainMenu ();
		}
		if (PlayerPrefs.GetString ("" + System.DateTime.Now.DayOfYear, "") != "") {
			gotToMainMenu ();
		}
		// gotToMainMenu does not end Start, so the locks are still reset and the next slot opened
		// even when the menu is skipped.
		foreach (GameObject item in dayLocks) {
			item.SetActive (true);
		}
		int givenDays = PlayerPrefs.GetInt ("AlreadyGivenDayCount", 0);
		if (givenDays < dayLocks.Length)
			dayLocks [givenDays].SetActive (false);
	}
	//day bonus
	public void CheckPlayerDaysPlayed ()
	{
		Debug.Log (" player played count " + PlayerPrefs.GetInt ("AlreadyGivenDayCount", 0));

		if (PlayerPrefs.GetInt ("AlreadyGivenDayCount", 0) == 0) {
			giveMoney (10);
		} else if (PlayerPrefs.GetInt ("AlreadyGivenDayCount", 0) == 1) {
			giveMoney (20);
		} else if (PlayerPrefs.GetInt ("AlreadyGivenDayCount", 0) == 2) {
			giveMoney (30);
		} else if (PlayerPrefs.GetInt ("AlreadyGivenDayCount", 0) == 3) {
			giveMoney (40);
		}
		gotToMainMenu ();
		// The count rises even when giveMoney paid nothing because today was already marked.
		PlayerPrefs.SetInt ("AlreadyGivenDayCount", PlayerPrefs.GetInt ("AlreadyGivenDayCount", 0) + 1);

	}

	public void gotToMainMenu ()
	{
		mainMenu.SetActive (true);
		dailerewardmenu.SetActive (false);
	}

	public void OnbuttonClick (string buttonname)
	{
		switch (buttonname) {
		case "day1":
			CheckPlayerDaysPlayed ();
			break;
		case "day2":
			CheckPlayerDaysPlayed ();
			break;
		case "day3":
			CheckPlayerDaysPlayed ();
			break;
		case "day4":
			CheckPlayerDaysPlayed ();
			break;
		}
	}

	void giveMoney (int money)
	{
		if (PlayerPrefs.GetString ("" + System.DateTime.Now.DayOfYear, "") == "") {
			TotalCurrency.Static.AddCurrency (money);
			PlayerPrefs.SetString ("" + System.DateTime.Now.DayOfYear, "Awarded");
		}
	}
}
