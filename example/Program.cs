/*
 * Plays the game through as a script and prints a transcript of what a player would see. It builds
 * and activates the menu scene with Scenes.LoadMenu, advances time with Host.Frame and Host.Run,
 * calls menu scripts directly and delivers taps and key presses. It then loads the level with
 * Scenes.LoadLevel and raises AceEvents in place of the level's planes, enemies and pickups. Each
 * Step pairs a heading with state read back through Shown, Sounds and HudText. Menu objects are
 * fetched before LoadLevel, because Host.Load deactivates the earlier scene's root.
 */
using System;
using System.Linq;
using Melranor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Object = UnityEngine.Object;

/// <summary>
/// The host: loads the menu scene and then the level scene, runs frames, delivers taps and keys, and
/// raises what the rest of the game would raise. After each step it prints what a player would see.
/// </summary>
public static class Program {
    static void Step(string title, string seen) {
        Console.WriteLine();
        Console.WriteLine("== " + title);
        Console.WriteLine(seen);
    }

    /// <summary>
    /// Lists, in argument order, the names of the given objects that are active in the hierarchy
    /// and leaves hidden ones out. With only the main menu up, Shown(bonus.dailerewardmenu,
    /// bonus.mainMenu) gives "shown: MainMenuPanel".
    /// </summary>
    static string Shown(params GameObject[] objects) {
        return "shown: " + string.Join(", ", objects.Where(go => go.activeInHierarchy).Select(go => go.name));
    }

    /// <summary>
    /// PlayerPrefs.GetInt yields 0 for a key never set, so the total reads 0 until coins are first
    /// added.
    /// </summary>
    static string Sounds() {
        return "sounds playing: " + Scenes.Playing() + "; coins in total: " + PlayerPrefs.GetInt("TotalCurrency");
    }

    public static void Main(string[] args) {
        // Enum.Parse matches the member name exactly and throws on an unknown one; with no
        // argument the six-enemy mission is played.
        Missions mission = args.Length > 0 ? (Missions)Enum.Parse(typeof(Missions), args[0]) : Missions.Destroy_6_Enemies;

        // A ready rewarded video lets UIData find the video-for-coins screen and award its coins
        // when the video is shown.
        Scenes.LoadMenu(true);
        ChainTween intro = Object.FindObjectOfType<ChainTween>();
        Image blackBg = intro.blackBg.GetComponent<Image>();
        dailyBonus bonus = Object.FindObjectOfType<dailyBonus>();
        BackButtonHandler back = Object.FindObjectOfType<BackButtonHandler>();
        // Host.Frame sends Start before Update, so this first frame runs Start on the menu's
        // enabled behaviours.
        Host.Frame();
        Step("Menu loaded", "intro at " + intro.transform.localPosition + "; " + Shown(bonus.dailerewardmenu, bonus.mainMenu)
            + "; day locks shown: " + bonus.dayLocks.Count(dayLock => dayLock.activeSelf)
            + "; stars shown: " + Object.FindObjectOfType<starDisplayer>().stars.Count(star => star.activeSelf)
            + "; selected: " + EventSystem.current.currentSelectedGameObject.name + "; daily uses today: " + Timer.TodayCount + " of " + Timer.MaxCount);
        Host.Run(1.6f);
        Step("Intro after 1.6 s", "intro at " + intro.transform.localPosition + ", black background alpha " + blackBg.canvasRenderer.GetAlpha());
        Host.Run(2f);
        Step("Intro after 3.6 s", Shown(intro.transform.parent.gameObject));
        bonus.OnbuttonClick("day1");
        Step("Day 1 bonus claimed", Shown(bonus.dailerewardmenu, bonus.mainMenu) + "; " + Sounds());
        WatchvideotoGetcoins coins = Object.FindObjectOfType<WatchvideotoGetcoins>();
        coins.ShowVideo();
        Step("Video for coins watched", Shown(coins.AvailableBtn, coins.NotAvailablebtn) + "; " + Sounds());
        // Shows the level select by hand, as opening it would, so the Back tap meets the first
        // menu pair rather than the second.
        back.MenusCombinations[0].DeactivateMenu.SetActive(true);
        // Tap finds the first object named Back across all loaded roots and calls its pointer-down
        // handlers, so AceButton raises buttonDown with "Back".
        Host.Tap("Back");
        Step("Back pressed in the level select", Shown(back.MenusCombinations[0].DeactivateMenu, bonus.mainMenu, back.backButton) + "; " + Sounds());
        // Frame clears Input.pressed at its end, so these are two separate one-frame presses, not
        // one held key.
        Host.Press(KeyCode.Escape);
        Host.Press(KeyCode.Escape);
        Step("Escape pressed twice", Shown(bonus.mainMenu, back.QuitMenu) + "; quitting: " + Host.Quitting);
        Host.Press(KeyCode.P);
        Step("Screenshot key pressed", "next screenshot number: " + PlayerPrefs.GetInt("number"));
        Step("Daily challenges counted", "today: " + CustomTest.AddCountByTody() + ", " + CustomTest.AddCountByTody() + "; GCHL today: " + CustomTest.AddCountByTodyGCHL());

        // Host.Load deactivates and drops the menu root, its behaviours getting OnDisable in
        // reverse order, before the level root wakes; the menu objects fetched above are inactive
        // from here on.
        Ace_InGameUiController ui = Scenes.LoadLevel(mission, true);
        BlurOptimized blur = Object.FindObjectOfType<BlurOptimized>();
        Host.Frame();
        Step("Level loaded: " + mission, ui.MissionTargetStatus.text + " | " + ui.MissionInfo.text + ui.TotalEnemiestext.text
            + (ui.DuelTaskTextInfo.activeSelf ? " | " + ui.MissionInfo_1.text + ui.TotalEnemiestext_1.text : "") + "; " + Shown(ui.AceelMenu, ui.HudMenu, ui.ResumeMenu));

        // The start button shows the HUD; the level's music and gun begin.
        ui.AceelMenu.SetActive(false);
        ui.HudMenu.SetActive(true);
        AceEvents.playloopsounds("BG_MUSIC", null);
        AceEvents.playloopsounds("GunLoop", null);
        AceEvents.AddScore(3, null);
        AceEvents.AddCoins(2, null);
        // The kill event carries no counts, so the counters are set on GameController.Static
        // first; GameController's Awake set Static when the level loaded.
        GameController.Static.DestroyedTankerCount = 2;
        GameController.Static.DestroyedTurretCount = 1;
        AceEvents.OnEnemyDestroyed(null, null);
        GameController.PlayerRemainingHealth = 0.6f;
        AceEvents.isEnemyOnSight(true, null);
        AceEvents.BulletsLoad(1f, null);
        AceEvents.MissileLoad(0.5f, null);
        AceEvents.UpdateHeightUi(0f, null);
        AceEvents.MissionInfoEnable(null, null);
        AceEvents.MisionInfoTimeSet(7.4f, null);
        AceEvents.OnPlayerHealthPickup(null, null);
        Host.Frame();
        Step("Playing, first frame", HudText(ui));
        Host.Run(1f);
        Step("Playing, 1 s later", HudText(ui) + "\n" + Shown(ui.OutOfMissionAreaDisplay, ui.HealthPickUpMenu) + "; " + Sounds());
        AceEvents.MissionInfoDisable(null, null);
        Host.Run(4f);
        Step("Playing, 5 s later", HudText(ui) + "\n" + Shown(ui.OutOfMissionAreaDisplay, ui.HealthPickUpMenu));

        Host.Tap("pause");
        Step("Paused", "blur " + blur.enabled + "; " + Sounds());
        Host.Tap("Resume");
        Step("Resumed", "blur " + blur.enabled + "; " + Sounds());

        // The end sequence waits about a second before hiding the HUD, as the level tests check
        // with 0.9 s and 1.1 s.
        AceEvents.OnGameEnd(null, null);
        Host.Run(1.1f);
        Step("Game over, 1 s later", Shown(ui.HudMenu, ui.watchvedio, ui.GameEndMenu) + "; blur " + blur.enabled + "; saved score "
            + PlayerPrefs.GetInt("InGameScore") + ", coins " + PlayerPrefs.GetInt("CollectedCoins") + "; " + Sounds());
        Host.Run(2f);
        WatchVideo revive = ui.watchvedio.GetComponent<WatchVideo>();
        Step("Game over, 3 s later", Shown(ui.HudMenu, ui.watchvedio, ui.GameEndMenu) + "; counter " + revive.counter.text + "; " + Sounds());
        Host.Run(4f);
        Step("Revive screen, 4 s later", "fill " + revive.fillmage.fillAmount.ToString("0.00") + ", counter " + revive.counter.text);
        revive.ForContinueGame();
        Host.Frame();
        Step("Continued after the video", Shown(ui.HudMenu, ui.watchvedio, ui.GameEndMenu) + "; missiles " + ui.MissileCountText.text + "; blur " + blur.enabled + "; " + Sounds());

        AceEvents.OnMissionComplete(null, null);
        Host.Frame();
        Step("Mission complete", Shown(ui.PreMissionComplete, ui.LevelFinishMenu) + "; " + Sounds());
        // One frame with the mouse button down is the tap that moves from the mission-complete
        // notice to the finish menu.
        Host.Press(KeyCode.Mouse0);
        Step("Tapped", Shown(ui.PreMissionComplete, ui.LevelFinishMenu, ui.HudMenu) + "; blur " + blur.enabled + "; " + Sounds());
        // NextLevel stores the next build index, here LevelIndex 1 plus 1, under "LoadLevel".
        Host.Tap("NextLevel");
        Step("Next level", "LoadLevel " + PlayerPrefs.GetString("LoadLevel") + "; " + Shown(ui.LevelFinishMenu, ui.LoadingMenu));
    }

    /// <summary>
    /// Fills print with two decimals and the height slider with three, so frame-by-frame easing
    /// shows without float noise.
    /// </summary>
    static string HudText(Ace_InGameUiController ui) {
        return "score " + ui.ScoreText.text + ", coins " + ui.CoinsText.text + ", kills " + ui.DestroyEnemytext.text + ui.TotalEnemiestext.text
            + (ui.DuelTaskTextInfo.activeSelf ? " and " + ui.DestroyEnemytext_1.text + ui.TotalEnemiestext_1.text : "")
            + "; health " + ui.HealthMainFill.fillAmount.ToString("0.00") + " / " + ui.HealthSecondaryFill.fillAmount.ToString("0.00")
            + "; crosshair " + ui.TargetImage.color + " at " + ui.TargetImage.rectTransform.localScale
            + "; bullets " + ui.bulletfirefillimage.fillAmount.ToString("0.00") + ", missiles " + ui.Missilefirefillimage.fillAmount.ToString("0.00") + " (" + ui.MissileCountText.text + ")"
            + "; height " + ui.heightUi.value.ToString("0.000") + "; " + ui.OutOfMissionAreaDisplaytext.text;
    }
}
