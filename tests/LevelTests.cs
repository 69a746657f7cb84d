/*
 * Checks the level's HUD, menus, sounds and saved values. Each test builds the level with
 * Scenes.LoadLevel, raises AceEvents and taps buttons as the level's objects would, and advances
 * time with Host.Frame and Host.Run at 1/30 s a frame. Most tests start from Play, which loads the
 * level, runs one frame and shows the HUD; a few call LoadLevel directly to see the state before
 * the HUD shows. The GameTest base clears PlayerPrefs before each test, and its Logged captures
 * console output, which is how UIData's ad calls are checked. Tests run one at a time because
 * AceEvents and the singletons are shared static state.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelTests : GameTest {
    // Loads the level and shows the HUD, as the scene's start button does.
    static Ace_InGameUiController Play(Missions mission = Missions.Destroy_6_Towers, bool videoReady = false) {
        Ace_InGameUiController ui = Scenes.LoadLevel(mission, videoReady);
        Host.Frame();
        ui.AceelMenu.SetActive(false);
        ui.HudMenu.SetActive(true);
        return ui;
    }

    /// <summary>
    /// Read afresh each time rather than stored in a field, since every test builds its own level
    /// and camera.
    /// </summary>
    static BlurOptimized Blur {
        get { return Object.FindObjectOfType<BlurOptimized>(); }
    }

    [Fact]
    public void MissionGoalIsShownAtLevelStart() {
        Ace_InGameUiController ui = Scenes.LoadLevel(Missions.Destroy_6_Towers);
        // Health is zeroed first so the assertion below shows that level start sets it back to 1.
        GameController.PlayerRemainingHealth = 0;
        Host.Frame();
        Assert.Equal("摧毁6个炮塔", ui.MissionTargetStatus.text);
        Assert.Equal("摧毁炮塔", ui.MissionInfo.text);
        Assert.Equal(" / 6", ui.TotalEnemiestext.text);
        Assert.False(ui.DuelTaskTextInfo.activeSelf);
        Assert.True(ui.AceelMenu.activeSelf);
        Assert.False(ui.ResumeMenu.activeSelf);
        Assert.False(ui.HudMenu.activeSelf);
        Assert.Equal(1, GameController.PlayerRemainingHealth);
    }

    [Fact]
    public void TwoGoalMissionShowsAndCountsItsSecondGoal() {
        Ace_InGameUiController ui = Play(Missions.Destroy_3_Tankers_And_Destroy_3_Turrets);
        Assert.True(ui.DuelTaskTextInfo.activeSelf);
        Assert.Equal("摧毁炮塔", ui.MissionInfo_1.text);
        Assert.Equal(" / 3", ui.TotalEnemiestext_1.text);
        GameController.Static.DestroyedTankerCount = 2;
        GameController.Static.DestroyedTurretCount = 1;
        AceEvents.OnEnemyDestroyed(null, null);
        Assert.Equal("2", ui.DestroyEnemytext.text);
        Assert.Equal("1", ui.DestroyEnemytext_1.text);
    }

    [Fact]
    public void ScoreAndCoinsCountUpOnlyWhileTheHudIsShown() {
        Ace_InGameUiController ui = Scenes.LoadLevel(Missions.Destroy_6_Towers);
        // Raised while the HUD is hidden: the text stays empty for a second and only counts once
        // the HUD shows, ending with AddScore(3) as 300 and AddCoins(2) as 200.
        AceEvents.AddScore(3, null);
        AceEvents.AddCoins(2, null);
        Host.Run(1);
        Assert.Equal("", ui.ScoreText.text);
        ui.HudMenu.SetActive(true);
        Host.Frame();
        Assert.InRange(int.Parse(ui.ScoreText.text), 1, 299);
        Host.Run(3);
        Assert.Equal("300", ui.ScoreText.text);
        Assert.Equal("200", ui.CoinsText.text);
    }

    [Fact]
    public void DestroySixEnemiesCountsEveryKindButBosses() {
        Ace_InGameUiController ui = Play(Missions.Destroy_6_Enemies);
        GameController.Static.DestroyedTankerCount = 1;
        GameController.Static.DestroyedTurretCount = 2;
        GameController.Static.DestroyedTowerCount = 1;
        GameController.Static.DestroyedShipCount = 1;
        // Bosses are left out: 1 + 2 + 1 + 1 = 5, not 8.
        GameController.Static.DestroyedBossCount = 3;
        AceEvents.OnEnemyDestroyed(null, null);
        Assert.Equal("5", ui.DestroyEnemytext.text);
    }

    [Fact]
    public void HealthBarMainFillNearlySnapsWhileTheSecondTrails() {
        Ace_InGameUiController ui = Play();
        GameController.PlayerRemainingHealth = 0.5f;
        Host.Frame();
        // From fills of 1 toward 0.5, one frame moves the main fill by 0.4 of the 0.5 gap, to 0.6,
        // and the secondary fill by only 0.015, to 0.985.
        Assert.Equal(0.6f, ui.HealthMainFill.fillAmount, 3);
        Assert.Equal(0.985f, ui.HealthSecondaryFill.fillAmount, 3);
    }

    [Fact]
    public void CrosshairIsRedAndLargerWithAnEnemyInSight() {
        Ace_InGameUiController ui = Play();
        AceEvents.isEnemyOnSight(true, null);
        // Two seconds, about 60 frames, let the crosshair's colour and scale settle on their
        // targets before they are compared.
        Host.Run(2);
        Assert.Equal(new Color(1, 0, 0, 0.5f), ui.TargetImage.color);
        Assert.Equal(0.8f, ui.TargetImage.rectTransform.localScale.x, 2);
        AceEvents.isEnemyOnSight(false, null);
        Host.Run(2);
        Assert.Equal(new Color(0, 0, 0, 0.5f), ui.TargetImage.color);
        Assert.Equal(0.6f, ui.TargetImage.rectTransform.localScale.x, 2);
    }

    [Fact]
    public void ReloadFillsRefillOnlyOnceEmpty() {
        Ace_InGameUiController ui = Play();
        AceEvents.BulletsLoad(0.25f, null);
        AceEvents.MissileLoad(0.5f, null);
        Host.Run(1);
        // The fill shows what is left, 1 - 0.25 = 0.75, and does not refill: at 0.02 a frame, 30
        // frames would have brought it to 1.
        Assert.Equal(0.75f, ui.bulletfirefillimage.fillAmount);
        Assert.Equal(0.5f, ui.Missilefirefillimage.fillAmount);
        Assert.Equal("100", ui.MissileCountText.text);
        AceEvents.BulletsLoad(1f, null);
        AceEvents.MissileLoad(1f, null);
        Host.Frame();
        // Loading 1 empties both fills; one frame then adds the reload speeds set in
        // Scenes.LoadLevel, 0.02 and 0.01.
        Assert.Equal(0.02f, ui.bulletfirefillimage.fillAmount, 3);
        Assert.Equal(0.01f, ui.Missilefirefillimage.fillAmount, 3);
        Host.Run(4);
        // About 120 frames at 0.01 reach 1, and Image clamps fillAmount there, so both stay at 1 a
        // second later.
        Assert.Equal(1, ui.bulletfirefillimage.fillAmount);
        Assert.Equal(1, ui.Missilefirefillimage.fillAmount);
        Host.Run(1);
        Assert.Equal(1, ui.bulletfirefillimage.fillAmount);
    }

    [Fact]
    public void HeightSliderIsRemappedAndClamped() {
        Ace_InGameUiController ui = Play();
        AceEvents.UpdateHeightUi(0f, null);
        // Height 0 maps to about 0.5135 and height 5 to 0.089, so each unit lowers the slider by
        // about 0.085; Slider clamps the result to 0..1.
        Assert.Equal(0.5135f, ui.heightUi.value, 0.001f);
        AceEvents.UpdateHeightUi(5f, null);
        Assert.Equal(0.089f, ui.heightUi.value, 3);
    }

    [Fact]
    public void OutOfAreaWarningShowsItsTime() {
        Ace_InGameUiController ui = Play();
        AceEvents.MissionInfoEnable(null, null);
        AceEvents.MisionInfoTimeSet(7.4f, null);
        Assert.True(ui.OutOfMissionAreaDisplay.activeSelf);
        // 7.4 prints as 7, with no fraction.
        Assert.Equal("Time       7", ui.OutOfMissionAreaDisplaytext.text);
        AceEvents.MissionInfoDisable(null, null);
        Assert.False(ui.OutOfMissionAreaDisplay.activeSelf);
    }

    [Fact]
    public void HealthPickupNoticeShowsForFourSeconds() {
        Ace_InGameUiController ui = Play();
        AceEvents.OnPlayerHealthPickup(null, null);
        Host.Run(3.9f);
        Assert.True(ui.HealthPickUpMenu.activeSelf);
        Host.Run(0.2f);
        Assert.False(ui.HealthPickUpMenu.activeSelf);
    }

    [Fact]
    public void GameOverWithoutAVideoSavesThenShowsTheEndMenuAndOneAd() {
        Ace_InGameUiController ui = Play();
        AceEvents.playloopsounds("BG_MUSIC", null);
        AceEvents.playloopsounds("GunLoop", null);
        AceEvents.AddScore(2, null);
        AceEvents.AddCoins(1, null);
        // The end sequence saves AddScore(2) and AddCoins(1) as 200 and 100 and stops both loops,
        // but only once about a second has passed.
        AceEvents.OnGameEnd(null, null);
        Host.Run(0.9f);
        Assert.True(ui.HudMenu.activeSelf);
        Host.Run(0.2f);
        Assert.Equal("", Scenes.Playing());
        Assert.Equal(200, PlayerPrefs.GetInt("InGameScore"));
        Assert.Equal(100, PlayerPrefs.GetInt("CollectedCoins"));
        Assert.False(ui.HudMenu.activeSelf);
        Assert.True(Blur.enabled);
        // Across two more seconds and a second OnGameEnd, the captured log holds exactly one
        // ShowAd line, and without a ready video the end menu shows rather than the revive screen.
        string log = Logged(delegate {
            Host.Run(2);
            AceEvents.OnGameEnd(null, null);
            Host.Run(3.2f);
        });
        Assert.True(ui.GameEndMenu.activeSelf);
        Assert.False(ui.watchvedio.activeSelf);
        Assert.Single(Regex.Matches(log, "UIData.ShowAd"));
    }

    [Fact]
    public void GameOverWithAVideoReadyOffersTheReviveInstead() {
        Ace_InGameUiController ui = Play(videoReady: true);
        string log = Logged(delegate {
            // With a video ready, 3.2 s after game over the revive screen stands in for the end
            // menu and UIData logs nothing.
            AceEvents.OnGameEnd(null, null);
            Host.Run(3.2f);
        });
        Assert.True(ui.watchvedio.activeSelf);
        Assert.False(ui.GameEndMenu.activeSelf);
        Assert.DoesNotContain("UIData", log);
    }

    [Fact]
    public void MissionCompleteWaitsForATapThenShowsTheFinishMenu() {
        Ace_InGameUiController ui = Play();
        AceEvents.playloopsounds("BG_MUSIC", null);
        AceEvents.playloopsounds("GunLoop", null);
        AceEvents.AddCoins(1, null);
        Host.Press(KeyCode.Mouse0);
        Assert.False(ui.LevelFinishMenu.activeSelf);
        // The ad is logged at once, and of the two loops only GunLoop stops.
        string log = Logged(delegate { AceEvents.OnMissionComplete(null, null); });
        Assert.Contains("UIData.ShowAd", log);
        Assert.Equal("BG_MUSIC", Scenes.Playing());
        Assert.True(ui.PreMissionComplete.activeSelf);
        Host.Run(1);
        Assert.False(ui.LevelFinishMenu.activeSelf);
        // The notice waits a second untouched; the next one-frame mouse press swaps it for the
        // finish menu, hides the HUD, blurs, stops the music and saves the coin as 100.
        Host.Press(KeyCode.Mouse0);
        Assert.True(ui.LevelFinishMenu.activeSelf);
        Assert.False(ui.PreMissionComplete.activeSelf);
        Assert.False(ui.HudMenu.activeSelf);
        Assert.True(Blur.enabled);
        Assert.Equal("", Scenes.Playing());
        Assert.Equal(100, PlayerPrefs.GetInt("CollectedCoins"));
        Host.Tap("NextLevel");
        Host.Press(KeyCode.Mouse0);
        Assert.False(ui.LevelFinishMenu.activeSelf);
        Assert.True(ui.LoadingMenu.activeSelf);
    }

    [Fact]
    public void BuildWithoutAdsTakesTheNoAdBranch() {
        Play();
        // UIData._Instance was set by its Awake when the level loaded; Id 1 selects the build
        // without ads.
        UIData._Instance.Id = 1;
        string log = Logged(delegate { AceEvents.OnMissionComplete(null, null); });
        Assert.Contains("UIData.NOShowAd", log);
        Assert.DoesNotContain("UIData.ShowAd", log);
    }

    [Fact]
    public void PauseBlursAndStopsTheMusicAndResumeUndoesIt() {
        Play();
        AceEvents.playloopsounds("BG_MUSIC", null);
        Host.Tap("pause");
        Assert.True(Blur.enabled);
        Assert.Equal("", Scenes.Playing());
        Host.Tap("Resume");
        Assert.False(Blur.enabled);
        Assert.Equal("BG_MUSIC", Scenes.Playing());
    }

    [Fact]
    public void RetryHomeAndNextLevelStoreTheSceneToLoad() {
        Ace_InGameUiController ui = Play();
        // Tap finds buttons under hidden menus too, as AllObjects walks every child; showing the
        // menu lets the assertion below see retry hide it.
        ui.GameEndMenu.SetActive(true);
        Host.Tap("retry");
        Assert.Equal(Scenes.LevelName, PlayerPrefs.GetString("LoadLevel"));
        Assert.False(ui.GameEndMenu.activeSelf);
        Assert.True(ui.LoadingMenu.activeSelf);
        Host.Tap("home");
        Assert.Equal("MainMenu", PlayerPrefs.GetString("LoadLevel"));
        ui.LevelFinishMenu.SetActive(true);
        Host.Tap("NextLevel");
        // LevelIndex 1 plus 1 is stored as the string "2".
        Assert.Equal("" + (Scenes.LevelIndex + 1), PlayerPrefs.GetString("LoadLevel"));
        Assert.False(ui.LevelFinishMenu.activeSelf);
    }

    [Fact]
    public void ButtonsAreMatchedByPartOfTheirName() {
        Ace_InGameUiController ui = Play();
        // Raised directly with names no scene object has: "RetryButton" still acts as retry, while
        // "Play" opens no loading screen and leaves the blur off.
        AceButton.buttonDown("RetryButton", null);
        Assert.True(ui.LoadingMenu.activeSelf);
        ui.LoadingMenu.SetActive(false);
        AceButton.buttonDown("Play", null);
        Assert.False(ui.LoadingMenu.activeSelf);
        Assert.False(Blur.enabled);
    }

    [Fact]
    public void ReviveCountsDownAndContinuesAfterTheVideo() {
        Ace_InGameUiController ui = Play(videoReady: true);
        bool respawned = false;
        System.EventHandler respawn = delegate { respawned = true; };
        // The handler is removed again, since AceEvents fields are static and would keep it into
        // later tests.
        AceEvents.OnPlayerRespawn += respawn;
        AceEvents.OnGameEnd(null, null);
        Host.Run(3.2f);
        WatchVideo revive = ui.watchvedio.GetComponent<WatchVideo>();
        Assert.Equal("HeartBeat", Scenes.Playing());
        Host.Run(5);
        // Five seconds on, the fill is near half and the counter near 10; the ranges leave room
        // for frame timing.
        Assert.InRange(revive.fillmage.fillAmount, 0.45f, 0.55f);
        Assert.InRange(int.Parse(revive.counter.text), 9, 11);
        revive.ForContinueGame();
        AceEvents.OnPlayerRespawn -= respawn;
        Assert.True(respawned);
        Assert.Equal("20", ui.MissileCountText.text);
        Assert.True(ui.HudMenu.activeSelf);
        Assert.False(Blur.enabled);
        Assert.False(ui.watchvedio.activeSelf);
        Assert.Equal("Click", Scenes.Playing());
    }

    [Fact]
    public void ReviveScreenGivesWayToTheEndMenuOnceFull() {
        Ace_InGameUiController ui = Play(videoReady: true);
        AceEvents.OnGameEnd(null, null);
        Host.Run(3.2f);
        // 3.2 s reaches the revive screen, then 10.1 s more runs its countdown out to 0, after
        // which the end menu replaces it and every sound has stopped.
        Host.Run(10.1f);
        Assert.Equal("0", ui.watchvedio.GetComponent<WatchVideo>().counter.text);
        Assert.True(ui.GameEndMenu.activeSelf);
        Assert.False(ui.watchvedio.activeSelf);
        Assert.Equal("", Scenes.Playing());
    }
}
