using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The game's two scenes as a Unity scene file would hold them: objects built inactive under one
/// root, components added and fields wired, then loaded (activated) by the host.
/// </summary>
public static class Scenes {
    public const string LevelName = "Level1";
    public const int LevelIndex = 1;

    static GameObject Child(string name, GameObject parent, bool shown = true) {
        return new GameObject(name, parent.transform, shown);
    }

    static T Add<T>(string name, GameObject parent, bool shown = true) where T : Component {
        return Child(name, parent, shown).AddComponent<T>();
    }

    // Both scenes begin with the sound manager (blank clips of a tenth of a second) and the ad
    // service, so that they listen before the scripts that call them.
    static GameObject Root(string name, bool videoReady) {
        GameObject root = new GameObject(name, null, false);
        Add<SoundManager>("SoundManager", root).clips = new[] { "BG_MUSIC", "GunLoop", "HeartBeat", "Click" }
            .Select(clip => AudioClip.Create(clip, 4410, 1, 44100, false)).ToArray();
        Add<UIData>("UIData", root).videoReady = videoReady;
        return root;
    }

    public static Ace_InGameUiController LoadLevel(Missions mission, bool videoReady = false) {
        GameObject root = Root("Level", videoReady);
        GameObject camera = Child("Main Camera", root);
        camera.AddComponent<Camera>();
        camera.AddComponent<BlurOptimized>().enabled = false;
        Add<GameController>("GameController", root).PresentMission = mission;

        // Each menu the HUD reads is an object of the field's name under the canvas, and each text,
        // image and slider one under HudMenu.
        Ace_InGameUiController ui = Add<Ace_InGameUiController>("Canvas", root);
        string[] shown = { "HudMenu", "ResumeMenu", "GamePlayControls", "DuelTaskTextInfo", "HitTextParent" };
        FieldInfo[] fields = typeof(Ace_InGameUiController).GetFields(BindingFlags.Instance | BindingFlags.Public);
        foreach (FieldInfo field in fields.Where(f => f.FieldType == typeof(GameObject))) {
            field.SetValue(ui, Child(field.Name, ui.gameObject, shown.Contains(field.Name)));
        }
        foreach (FieldInfo field in fields.Where(f => typeof(Graphic).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(Slider))) {
            field.SetValue(ui, Child(field.Name, ui.HudMenu).AddComponent(field.FieldType));
        }
        ui.CurveIncrement = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0.3f));
        ui.BulletReloadSpeed = 0.02f;
        ui.MissileReloadSpeed = 0.01f;
        Add<AceButton>("pause", ui.HudMenu);
        Add<AceButton>("Resume", ui.ResumeMenu);
        Add<AceButton>("retry", ui.GameEndMenu);
        Add<AceButton>("home", ui.GameEndMenu);
        Add<AceButton>("NextLevel", ui.LevelFinishMenu);

        WatchVideo revive = ui.watchvedio.AddComponent<WatchVideo>();
        revive.fillmage = Add<Image>("fill", ui.watchvedio);
        revive.counter = Add<Text>("counter", ui.watchvedio);
        revive.gameEnd = ui.GameEndMenu;
        revive.Watchvediomenu = ui.watchvedio;
        revive.HUD = ui.HudMenu;
        Host.Load(root, LevelName, LevelIndex);
        return ui;
    }

    public static void LoadMenu(bool videoReady = false) {
        GameObject root = Root("Menu", videoReady);
        Add<EventSystem>("EventSystem", root);
        Add<TotalCurrency>("TotalCurrency", root);
        Add<CustomTool>("CustomTool", root);

        GameObject intro = Child("Intro", root);
        ChainTween slide = Add<ChainTween>("IntroSlide", intro);
        slide.tween = slide.gameObject.AddComponent<AceTweener>();
        slide.delayToRight = 0.5f;
        slide.blackBg = Add<Image>("BlackBg", intro).gameObject;

        GameObject mainMenu = Child("MainMenuPanel", root, false);
        GameObject levelSelect = Child("LevelSelect", root, false);
        GameObject quitMenu = Child("QuitMenu", root, false);
        dailyBonus bonus = Add<dailyBonus>("DailyBonus", root);
        bonus.mainMenu = mainMenu;
        bonus.dailerewardmenu = Child("DailyRewardMenu", root);
        bonus.dayLocks = Enumerable.Range(1, 4).Select(day => Child("Day" + day + "Lock", bonus.dailerewardmenu)).ToArray();

        starDisplayer stars = Add<starDisplayer>("Stars", root);
        stars.playerPrefs = LevelName;
        stars.stars = Enumerable.Range(1, 3).Select(star => Child("Star" + star, stars.gameObject, false)).ToArray();

        // Back leaves the level select for the main menu, hiding the back button there; from the
        // main menu it opens the quit menu.
        BackButtonHandler back = Add<BackButtonHandler>("BackButtonHandler", root);
        back.backButton = Add<AceButton>("Back", root).gameObject;
        back.QuitMenu = quitMenu;
        back.MenusCombinations = new[] {
            new ActivateAndDeactivateMenu { DeactivateMenu = levelSelect, ActivateMenu = mainMenu, isDisable = true },
            new ActivateAndDeactivateMenu { DeactivateMenu = mainMenu, ActivateMenu = quitMenu }
        };

        WatchvideotoGetcoins coins = Add<WatchvideotoGetcoins>("VideoForCoins", mainMenu);
        coins.AvailableBtn = Child("VideoAvailable", coins.gameObject);
        coins.NotAvailablebtn = Child("VideoNotAvailable", coins.gameObject);
        Add<setFirstSelectedObject>("FirstSelected", root).objectToSelect = Child("Play", mainMenu);
        Add<takeScreenShot>("ScreenShot", root).key = KeyCode.P;
        Host.Load(root, "MainMenu", 0);
    }

    // The names of the clips playing now.
    public static string Playing() {
        AudioSource[] sources = Object.FindObjectOfType<SoundManager>().GetComponents<AudioSource>();
        return string.Join(", ", sources.Where(source => source.isPlaying).Select(source => source.clip.name));
    }
}
