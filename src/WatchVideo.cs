/*
 * Drives a timed continue-by-video prompt and a watch-for-coins button, both through AceEvents
 * delegates. WatchVideo fills an image over time, shows a countdown from fromCounter, and switches
 * to the game-end screen once the fill reaches 1. afterWatchedVideo restores play: it raises
 * respawn, refills missiles to 20, shows the HUD, disables the blur and hides this prompt.
 * WatchvideotoGetcoins shows one of two buttons by the static isVideoAvailable flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchVideo : MonoBehaviour
{
    public Image fillmage;
	public Text counter;
	public int fromCounter = 20;
	public GameObject gameEnd, Watchvediomenu, HUD;
	UnityStandardAssets.ImageEffects.BlurOptimized blurScript;
	
	void OnEnable ()
	{
		fillmage.fillAmount = 0;
		blurScript = FindObjectOfType<UnityStandardAssets.ImageEffects.BlurOptimized> ();
		AceEvents.playloopsounds ("HeartBeat", null);
	}


    void Update()
    {
        // At 0.1 per second the fill takes about ten seconds; Image clamps fillAmount to 1, so the
        // equality check below can be reached.
        fillmage.fillAmount += 0.1f * Time.deltaTime;
		counter.text = "" + Mathf.RoundToInt (fillmage.fillAmount.Remap (0, 1, fromCounter, 0));
        if (fillmage.fillAmount == 1)
        {
            gameEnd.SetActive(true);
            Watchvediomenu.SetActive(false);
        }
    }

    public void ForContinueGame()
    {
		if (AceEvents.playSingleshotsounds != null)
			AceEvents.playSingleshotsounds ("Click", null);
		if (AceEvents.showVideo != null)
			AceEvents.showVideo (null, null);
    }

    void OnDisable()
    {
		AceEvents.stoploopsounds ("HeartBeat", null);
    }
	public void afterWatchedVideo()
	{
		if (AceEvents.OnPlayerRespawn != null)
			AceEvents.OnPlayerRespawn (null, null);
		Ace_InGameUiController.Static.NumberOfMissiles = 20;
		if (AceEvents.MissileLoad != null)
			AceEvents.MissileLoad (0.01f, null);
		HUD.SetActive(true);
		// The blur lookup in OnEnable may have found nothing, so it is repeated before disabling.
		if (blurScript == null)
			blurScript = FindObjectOfType<UnityStandardAssets.ImageEffects.BlurOptimized> ();
		blurScript.enabled = false;
		gameObject.SetActive(false);
	}
}

public class WatchvideotoGetcoins : MonoBehaviour {
    public static bool isVideoAvailable = false;
    public GameObject AvailableBtn;
    public GameObject NotAvailablebtn;
    public int CurrencyCountToAward = 1000;
	public void OnEnable()
	{
        // isVideoAvailable is read right after raising the event, so a change a handler makes
        // during the call is seen here.
        if (AceEvents.CheckIfVideoAvailable != null)
            AceEvents.CheckIfVideoAvailable(null, null);
        if (isVideoAvailable)
        {
            AvailableBtn.SetActive(true);
            NotAvailablebtn.SetActive(false);
        }
        else
        {
            AvailableBtn.SetActive(false);
            NotAvailablebtn.SetActive(true);
        }
    }
    
	public void ShowVideo()
	{
		if (AceEvents.playSingleshotsounds != null)
			AceEvents.playSingleshotsounds ("Click", null);
		if (AceEvents.showVideo != null)
			AceEvents.showVideo (null, null);
		// Re-running OnEnable refreshes which button is shown after the video request.
		OnEnable ();
	}
}
