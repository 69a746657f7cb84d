// Stand-in for the ad service (UIData): it shows no ad and plays no video. It logs which ad would
// show, and when the scene's videoReady setting says a rewarded video is ready, it reports that
// video as watched.
using UnityEngine;

public class UIData : MonoBehaviour {
    public static UIData _Instance;
    // A scene setting: 1 is the build without ads.
    public int Id;
    // A scene setting: whether a rewarded video is ready.
    public bool videoReady;

    void Awake() {
        _Instance = this;
    }

    void OnEnable() {
        AceEvents.CheckIfVideoAvailable += CheckIfVideoAvailable;
        AceEvents.showVideo += ShowVideo;
    }

    void OnDisable() {
        AceEvents.CheckIfVideoAvailable -= CheckIfVideoAvailable;
        AceEvents.showVideo -= ShowVideo;
    }

    public void ShowAd() {
        Debug.Log("UIData.ShowAd: an interstitial ad would show");
    }

    public void NOShowAd() {
        Debug.Log("UIData.NOShowAd: the build without ads shows none");
    }

    void CheckIfVideoAvailable(object obj, System.EventArgs args) {
        Ace_InGameUiController.canShowRewardAd = videoReady;
        WatchvideotoGetcoins.isVideoAvailable = videoReady;
    }

    // Rewards the screen that asked: the shown revive screen, else the shown video-for-coins button.
    void ShowVideo(object obj, System.EventArgs args) {
        if (!videoReady) {
            Debug.Log("UIData: no rewarded video is ready");
            return;
        }
        Debug.Log("UIData: the rewarded video counts as watched");
        WatchVideo revive = FindObjectOfType<WatchVideo>();
        WatchvideotoGetcoins coins = FindObjectOfType<WatchvideotoGetcoins>();
        if (revive != null) {
            revive.afterWatchedVideo();
        } else if (coins != null) {
            TotalCurrency.Static.AddCurrency(coins.CurrencyCountToAward);
        }
    }
}
