/*
 * Exercises the menu scene through xUnit facts built on GameTest. Most facts seed PlayerPrefs,
 * load the menu with Open, drive it through Host taps, key presses and elapsed time, then check
 * object state, the stored coin total, the sound playing and the log. Open has to run before any
 * FindObjectOfType lookup, because the components only exist once the scene has loaded and a frame
 * has run. Two facts call the CustomTest and Timer counters directly, without loading a scene.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Melranor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
    /// <summary>
    /// Loads the menu and runs one frame so start-up code has executed. The video facts show that
    /// true makes AvailableBtn active and false makes NotAvailablebtn active.
    /// </summary>
    static void Open(bool videoReady = false) {
        Scenes.LoadMenu(videoReady);
        Host.Frame();
    }

    /// <summary>
    /// Reads the total from the TotalCurrency preference, so award checks compare against that
    /// stored value.
    /// </summary>
    static int Coins {
        get { return PlayerPrefs.GetInt("TotalCurrency"); }
    }

    [Fact]
    public void VideoForCoinsAddsItsAwardAfterTheVideo() {
        PlayerPrefs.SetInt("AlreadyGivenDayCount", 4);
        Open(true);
        WatchvideotoGetcoins coins = Object.FindObjectOfType<WatchvideotoGetcoins>();
        Assert.True(coins.AvailableBtn.activeSelf);
        Assert.False(coins.NotAvailablebtn.activeSelf);
        coins.ShowVideo();
        // The video award is checked as an absolute total of 1000. The no-video fact expects 0, so
        // this relies on the total starting at zero.
        Assert.Equal(1000, Coins);
        Assert.Equal("Click", Scenes.Playing());
    }

    [Fact]
    public void VideoForCoinsWithoutAVideoShowsItUnavailableAndPaysNothing() {
        PlayerPrefs.SetInt("AlreadyGivenDayCount", 4);
        Open(false);
        WatchvideotoGetcoins coins = Object.FindObjectOfType<WatchvideotoGetcoins>();
        Assert.True(coins.NotAvailablebtn.activeSelf);
        coins.ShowVideo();
        Assert.Equal(0, Coins);
    }

    [Fact]
    public void BackSwapsTheFirstShownMenuAndQuitsFromTheQuitMenu() {
        Open();
        BackButtonHandler back = Object.FindObjectOfType<BackButtonHandler>();
        // The first MenusCombinations entry pairs the menu that Back hides with the menu it shows.
        // Level select is forced visible so Back has something to swap.
        GameObject levelSelect = back.MenusCombinations[0].DeactivateMenu, mainMenu = back.MenusCombinations[0].ActivateMenu;
        levelSelect.SetActive(true);
        string log = Logged(delegate { Host.Tap("Back"); });
        Assert.Contains("Vibration", log);
        Assert.Equal("Click", Scenes.Playing());
        Assert.True(mainMenu.activeSelf);
        Assert.False(levelSelect.activeSelf);
        Assert.False(back.backButton.activeSelf);
        // With the main menu showing, Escape opens the quit menu instead of quitting. Only a
        // second Escape, from the quit menu, sets Host.Quitting.
        Host.Press(KeyCode.Escape);
        Assert.True(back.QuitMenu.activeSelf);
        Assert.False(mainMenu.activeSelf);
        Assert.False(Host.Quitting);
        Host.Press(KeyCode.Escape);
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void IntroSlidesInThenOutAndHides() {
        Open();
        ChainTween slide = Object.FindObjectOfType<ChainTween>();
        GameObject intro = slide.transform.parent.gameObject;
        // Timeline: the slide starts with x between 600 and 640 and reaches the origin by 1.2 s.
        // By 2.6 s it sits at -4 × screen width with the black background at alpha 0. The intro
        // parent is hidden 0.2 s later.
        Assert.InRange(slide.transform.localPosition.x, 600, 640);
        Host.Run(1.2f);
        Assert.Equal(Vector3.zero, slide.transform.localPosition);
        Host.Run(1.4f);
        Assert.Equal(-4 * Screen.width, slide.transform.localPosition.x);
        Assert.Equal(0, slide.blackBg.GetComponent<Image>().canvasRenderer.GetAlpha());
        Assert.True(intro.activeSelf);
        Host.Run(0.2f);
        Assert.False(intro.activeSelf);
    }

    [Fact]
    public void DailyBonusPaysOnceADay() {
        Open();
        dailyBonus bonus = Object.FindObjectOfType<dailyBonus>();
        Assert.True(bonus.dailerewardmenu.activeSelf);
        Assert.Equal(new[] { false, true, true, true }, bonus.dayLocks.Select(dayLock => dayLock.activeSelf));
        bonus.OnbuttonClick("day1");
        Assert.Equal(10, Coins);
        Assert.True(bonus.mainMenu.activeSelf);
        Assert.False(bonus.dailerewardmenu.activeSelf);
        // Reopening on the same day lands on the main menu, and clicking day2 pays nothing, so the
        // total stays at 10.
        Open();
        bonus = Object.FindObjectOfType<dailyBonus>();
        Assert.True(bonus.mainMenu.activeSelf);
        bonus.OnbuttonClick("day2");
        Assert.Equal(10, Coins);
    }

    [Fact]
    public void DailyBonusPaysMoreOnEachOfFourDays() {
        string today = "" + System.DateTime.Now.DayOfYear;
        for (int day = 0; day < 4; day++) {
            // Clearing the preference named by today's day-of-year number makes the menu offer the
            // bonus again on each pass.
            PlayerPrefs.SetString(today, "");
            int before = Coins;
            Open();
            dailyBonus bonus = Object.FindObjectOfType<dailyBonus>();
            Assert.True(bonus.dailerewardmenu.activeSelf);
            Assert.False(bonus.dayLocks[day].activeSelf);
            bonus.OnbuttonClick("day" + (day + 1));
            // The payout grows by 10 per day, so day1 pays 10 and day4 pays 40.
            Assert.Equal(10 * (day + 1), Coins - before);
        }
        // After four claims, the menu opens on the main menu even with today's key cleared.
        PlayerPrefs.SetString(today, "");
        Open();
        Assert.True(Object.FindObjectOfType<dailyBonus>().mainMenu.activeSelf);
    }

    [Fact]
    public void FirstSelectionBecomesTheEventSystemsSelection() {
        Open();
        Assert.Same(Object.FindObjectOfType<setFirstSelectedObject>().objectToSelect, EventSystem.current.currentSelectedGameObject);
    }

    [Fact]
    public void StarsShowTheStoredCount() {
        // A count of 2 stored under the level name plus _stars lights the first two of three
        // stars.
        PlayerPrefs.SetInt(Scenes.LevelName + "_stars", 2);
        Open();
        starDisplayer stars = Object.FindObjectOfType<starDisplayer>();
        Assert.Equal(new[] { true, true, false }, stars.stars.Select(star => star.activeSelf));
    }

    [Fact]
    public void ScreenshotKeySavesNumberedFiles() {
        Open();
        string name = Application.productName + "_ScreenShot-" + Screen.width + "X" + Screen.height + "-";
        try {
            Host.Press(KeyCode.G);
            Host.Press(KeyCode.P);
            Host.Press(KeyCode.P);
            // Three key presses yield exactly the indices 0 and 1.
            Assert.True(File.Exists(name + "0.png"));
            Assert.True(File.Exists(name + "1.png"));
            Assert.False(File.Exists(name + "2.png"));
        } finally {
            // Cleanup runs even when an assertion fails, so leftover shots cannot satisfy a later
            // run.
            foreach (string shot in Directory.GetFiles(".", name + "*.png")) File.Delete(shot);
        }
    }

    [Fact]
    public void DailyChallengeCountsRestartEachDay() {
        PlayerPrefs.SetInt("HeiBao", 7);
        PlayerPrefs.SetInt("GCHL", 7);
        // Both stored values are 7, yet the first calls return 1. AddCountByTody then counts up to
        // 2, while the GCHL counter starts separately at 1.
        Assert.Equal(1, CustomTest.AddCountByTody());
        Assert.Equal(2, CustomTest.AddCountByTody());
        Assert.Equal(1, CustomTest.AddCountByTodyGCHL());
    }

    [Fact]
    public void CustomToolsCounterAllowsMaxCountReadsThenResets() {
        string log = Logged(delegate { Open(); });
        // Opening the menu logs each marker string five times and leaves TodayCount at 0.
        Assert.Equal(5, Regex.Matches(log, "真").Count);
        Assert.Equal(5, Regex.Matches(log, "假").Count);
        Assert.Equal(0, Timer.TodayCount);
    }

    [Fact]
    public void DailyCountersStopAtMaxCountUntilReset() {
        Timer.MaxCount = 3;
        // With MaxCount at 3, each counter property reads true three times and then false.
        Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(read => Timer.LoginEvryDayCounter).ToArray());
        Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(read => Timer.EvryDayReLifeCounter).ToArray());
        Assert.Equal(3, Timer.TodayCount);
        // ResetToday(2) leaves exactly one more true read before false returns.
        Timer.ResetToday(2);
        Assert.True(Timer.LoginEvryDayCounter);
        Assert.False(Timer.LoginEvryDayCounter);
        Timer.ResetAll();
        Assert.Equal(0, Timer.TodayCount);
    }
}
