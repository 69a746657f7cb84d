/*
 * Drives the in-game HUD and end-of-mission screens from events. OnEnable subscribes handlers to
 * AceEvents and AceButton, and OnDisable removes them. Start sets the mission texts and targets
 * from Controller.PresentMission. Event handlers then change the raw totals: score, coins,
 * destroyed counts and weapon fill drains. LateUpdate eases the displayed numbers, health bars,
 * crosshair scale and reload fills toward those totals while HudMenu is active. Game over and
 * mission complete each save score and coins to PlayerPrefs before showing their menus.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class Ace_InGameUiController : MonoBehaviour {
    /// <summary>
    /// Never changed by this class; OnMissileLoad and OnMissileCount only display it.
    /// </summary>
    [HideInInspector]
    public int NumberOfMissiles = 100;
    /// <summary>
    /// Easing inputs for LateUpdate's curve lookups; scoreIncrment and coinsIncrment are reset to 0
    /// every HUD frame.
    /// </summary>
    private float scoreIncrment = 1, coinsIncrment = 1, destroyenemycountIncrment = 1, totalenemycountIncrment = 1;
    private int Coins, Score;
    private float MissionOutOfrangeTime = 0, Health;
    private int destroyEnemyCount, destroyEnemyCount_1;
    private int TotalEnemyCount, TotalEnemyCount_1;
    public GameObject HudMenu, watchvedio, ResumeMenu, LevelFinishMenu, GameEndMenu, AceelMenu, HealthPickUpMenu, LoadingMenu, PreMissionComplete;
    public Text ScoreText, DestroyEnemytext, TotalEnemiestext, CoinsText, OutOfMissionAreaDisplaytext, DestroyEnemytext_1, TotalEnemiestext_1, MissionInfo_1;
    public GameObject OutOfMissionAreaDisplay;
    public static Ace_InGameUiController Static;
    public AnimationCurve CurveIncrement;
    public int IngameScoreCount = 0;
    /// <summary>
    /// Crosshair scale targets chosen by ChangeCrossHairColor; targetImageScale starts at 0, so the
    /// crosshair shrinks toward nothing until the first isEnemyOnSight event.
    /// </summary>
    private float targetImageScaleMin = 0.6f, targetImageScaleMax = 0.8f;
    public Image TargetImage;
    public Text MissionInfo;
    public GameController Controller;
    public GameObject GamePlayControls, DuelTaskTextInfo;

    public Image HealthMainFill;
    public Image HealthSecondaryFill;
    public static int BulletHitCount;
    public Text HitCounttext;
    public GameObject HitTextParent;
    public static bool canShowRewardAd;
    public Slider heightUi;
    BlurOptimized blurScript;
    int gameEndAdRound = 1;



    /// <summary>
    /// Displayed values that LateUpdate moves toward the real totals, so the text counts up instead
    /// of jumping.
    /// </summary>
    private float tempScore, tempcoincount, tempdestroyEnemyCount, tempTotalEneies;
    public Image bulletfirefillimage, Missilefirefillimage;
    /// <summary>
    /// Static so other scripts can read the reload state without a reference to this controller.
    /// </summary>
    public static bool bulletsLoaded;
    public static bool isMissileLoaded;
    /// <summary>
    /// Added to the fill once per frame, not scaled by Time.deltaTime; a speed of 0.01 refills from
    /// 0 to 1 in 100 frames whatever the frame rate.
    /// </summary>
    public float BulletReloadSpeed;
    public float MissileReloadSpeed;
    float targetImageScale;
    float BulletFillDrain;
    float MissileFillDrain;
    /// <summary>
    /// Set by MissionComplete and cleared by LateUpdate on the first click, so the pre-complete
    /// screen is left exactly once.
    /// </summary>
    private bool TouchToComplete;
    public Text MissileCountText, MissionTargetStatus;


    #region Events
    //register events 
    void OnEnable() {
        // Reset on every enable; only a change made while lateGameEnd waits decides between the
        // video offer and the game-over menu.
        canShowRewardAd = false;
        AceEvents.AddCoins += AddCoins;
        AceEvents.AddScore += AddScore;
        AceEvents.OnGameEnd += GameEnd;
        AceEvents.OnEnemyDestroyed += AddEnemyCount;
        AceEvents.OnPlayerHealthPickup += OnPlayerHealthPickup;
        AceEvents.OnMissionComplete += MissionComplete;
        // Restores normal time in case the previous scene was left paused.
        Time.timeScale = 1;
        AceEvents.MissionInfoEnable += OutOfMissionAreaDisplayActive;
        AceEvents.MissionInfoDisable += OutOfMissionAreaDisplayDeActive;
        AceEvents.MisionInfoTimeSet += AddMissionOutOfRange;
        AceEvents.isEnemyOnSight += ChangeCrossHairColor;
        AceEvents.BulletsLoad += OnBulletsLoad;
        AceEvents.MissileLoad += OnMissileLoad;
        AceEvents.OnBulletHitCount += OnBulletHitCount;
        AceButton.buttonDown += OnButtonDown;
        // Controller is found here rather than in Start, because Unity runs OnEnable before Start
        // and Start's AddTotalEnemies and mission switch both read Controller.PresentMission.
        Controller = FindObjectOfType<GameController>();
        AceEvents.UpdateHeightUi += UpdateHeightUi;
        // Takes the first Camera FindObjectOfType returns; the blur is switched on for pause, game
        // over and level finish, and off again on resume.
        blurScript = FindObjectOfType<Camera>().GetComponent<BlurOptimized>();
        // The HUD starts hidden, and LateUpdate skips all its HUD work until HudMenu is active.
        HudMenu.SetActive(false);
    }

    void Start() {

        AceelMenu.SetActive(true);
        // Static is assigned only here, so it stays unset until this Start has run.
        Static = this;
        ResumeMenu.SetActive(false);
        AddTotalEnemies();
        // Starts the player at full health; LateUpdate's health bars ease toward this value.
        GameController.PlayerRemainingHealth = 1;

        // A mission with no case here leaves MissionTargetStatus with whatever text it already
        // had.
        switch (Controller.PresentMission) {

            case Missions.Destroy_6_Enemies:
                MissionTargetStatus.text = "消灭6个敌人";
                break;
            case Missions.Destroy_6_Towers:
                MissionTargetStatus.text = "摧毁6个炮塔";
                break;
            case Missions.Destroy_10_Tanker:
                MissionTargetStatus.text = "摧毁10辆坦克";
                break;
            case Missions.Destroy_10_Tanker_And_Destroy_4_Boss:
                MissionTargetStatus.text = "摧毁10辆坦克，消灭4个Boss";
                break;
            case Missions.Destroy_10_Turrets_And_Destroy_5_Boss:
                MissionTargetStatus.text = "摧毁10个炮塔，消灭5个Boss";
                break;
            case Missions.Destroy_2_Boss:
                MissionTargetStatus.text = "消灭2个Boss";
                break;
            case Missions.Destroy_2_Ships:
                MissionTargetStatus.text = "摧毁2个船";
                break;
            case Missions.Destroy_3_Tankers_And_Destroy_3_Turrets:
                MissionTargetStatus.text = "摧毁3辆坦克，摧毁3个炮塔";
                break;
            case Missions.Destroy_5_Ships_And_Destroy_3_Boss:
                MissionTargetStatus.text = "摧毁5艘船，消灭3个Boss";
                break;
            case Missions.Destroy_5_Turrets_And_Destroy_5_Ships:
                MissionTargetStatus.text = "摧毁5个炮塔，摧毁5个船";
                break;
            case Missions.Destroy_6_Tanker:
                MissionTargetStatus.text = "摧毁6辆坦克";
                break;
            case Missions.Destroy_6_Turrets:
                MissionTargetStatus.text = "摧毁6个炮塔";
                break;
            case Missions.Destroy_8_Turrets:
                MissionTargetStatus.text = "摧毁8个炮塔";
                break;
            case Missions.Detect_2_Areas:
                MissionTargetStatus.text = "摧毁2个区域";
                break;
            case Missions.Destroy_3_Tankers_And_Destroy_4_Ships:
                MissionTargetStatus.text = "摧毁3辆坦克，4个船";
                break;

        }
    }
    // deregister events
    void OnDisable() {
        // AceEvents and AceButton events are reached through their types and outlive this object,
        // so skipping these removals would leave a disabled or destroyed controller still
        // receiving calls.
        AceEvents.AddScore -= AddScore;
        AceEvents.AddCoins -= AddCoins;
        AceEvents.OnGameEnd -= GameEnd;
        AceEvents.OnEnemyDestroyed -= AddEnemyCount;
        AceEvents.BulletsLoad -= OnBulletsLoad;
        AceEvents.MissileLoad -= OnMissileLoad;
        AceEvents.OnBulletHitCount -= OnBulletHitCount;
        AceEvents.UpdateHeightUi -= UpdateHeightUi;
        AceEvents.OnPlayerHealthPickup -= OnPlayerHealthPickup;
        AceEvents.OnMissionComplete -= MissionComplete;
        AceEvents.MissionInfoEnable -= OutOfMissionAreaDisplayActive;
        AceEvents.MissionInfoDisable -= OutOfMissionAreaDisplayDeActive;
        AceEvents.MisionInfoTimeSet -= AddMissionOutOfRange;
        AceEvents.isEnemyOnSight -= ChangeCrossHairColor;
        AceButton.buttonDown -= OnButtonDown;
    }
    #endregion Events
    public void OnPlayerHealthPickup(object obj, System.EventArgs args) {
        HealthPickUpMenu.SetActive(true);
        // The pickup banner hides itself again through a delayed callback, 4f after it appears.
        StartCoroutine(AceHelper.waitThenCallback(4f, delegate {
            HealthPickUpMenu.SetActive(false);
        }));
    }

    public void UpdateHeightUi(object obj, System.EventArgs args) {
        float _HeightVal = (float)obj;
        // Whatever Remap returns is clamped, so the slider always stays between 0.089 and 0.938,
        // even for heights far outside 2 to -2.
        heightUi.value = Mathf.Clamp(_HeightVal.Remap(2f, -2f, 0.089f, 0.938f), 0.089f, 0.938f);
    }
    //functions to handle the arrived events
    public void AddScore(object obj, System.EventArgs args) {
        // Each point from the sender is worth 100 on the HUD; a value of 3 adds 300.
        IngameScoreCount += ((int)obj) * 100;
        // The null check stops the call from failing when nothing listens for the tween event.
        if (AceEvents.AceTweenCall != null) {
            AceEvents.AceTweenCall("ScorePunch", null);
        }
    }
    //on coins updated
    void AddCoins(object obj, System.EventArgs args) {
        Coins += ((int)obj) * 100;
        if (AceEvents.AceTweenCall != null) {
            AceEvents.AceTweenCall("CoinPunch", null);
        }
    }
    void AddMissionOutOfRange(object obj, System.EventArgs args) {
        MissionOutOfrangeTime = (float)obj;
        if (OutOfMissionAreaDisplaytext != null)
            OutOfMissionAreaDisplaytext.text = "Time       " + Mathf.RoundToInt(MissionOutOfrangeTime);
    }
    /// <summary>
    /// The event argument is ignored: each case re-reads GameController's counters, so the text
    /// always mirrors GameController rather than keeping its own tally.
    /// </summary>
    void AddEnemyCount(object Obj, System.EventArgs args) {


        switch (Controller.PresentMission) {

            case Missions.Destroy_6_Enemies:
                // Only tankers, turrets, towers and ships are summed, so destroyed bosses and
                // detected areas never count toward this mission.
                GameController.Static.DestroyedEnemiesCount = GameController.Static.DestroyedTankerCount + GameController.Static.DestroyedTurretCount + GameController.Static.DestroyedTowerCount + GameController.Static.DestroyedShipCount;
                destroyEnemyCount = GameController.Static.DestroyedEnemiesCount;
                DestroyEnemytext.text = "" + destroyEnemyCount;
                break;
            case Missions.Destroy_6_Towers:
                destroyEnemyCount = GameController.Static.DestroyedTowerCount;
                DestroyEnemytext.text = "" + destroyEnemyCount;
                break;
            case Missions.Destroy_6_Turrets:
                destroyEnemyCount = GameController.Static.DestroyedTurretCount;
                DestroyEnemytext.text = "" + destroyEnemyCount;
                break;
            case Missions.Destroy_2_Boss:
                destroyEnemyCount = GameController.Static.DestroyedBossCount;
                DestroyEnemytext.text = "" + destroyEnemyCount;
                break;
            case Missions.Destroy_2_Ships:
                destroyEnemyCount = GameController.Static.DestroyedShipCount;
                DestroyEnemytext.text = "" + destroyEnemyCount;
                break;
            case Missions.Detect_2_Areas:
                destroyEnemyCount = GameController.Static.DetectAreaCount;
                DestroyEnemytext.text = "" + destroyEnemyCount;
                break;
            case Missions.Destroy_6_Tanker:
                destroyEnemyCount = GameController.Static.DestroyedTankerCount;
                DestroyEnemytext.text = "" + destroyEnemyCount;
                break;
            case Missions.Destroy_8_Turrets:
                destroyEnemyCount = GameController.Static.DestroyedTurretCount;
                DestroyEnemytext.text = "" + destroyEnemyCount;
                break;
            case Missions.Destroy_10_Tanker:
                destroyEnemyCount = GameController.Static.DestroyedTankerCount;
                DestroyEnemytext.text = "" + destroyEnemyCount;
                break;
            // Dual-target missions fill the second counter and text as well, pairing with the _1
            // fields AddTotalEnemies sets.
            case Missions.Destroy_3_Tankers_And_Destroy_3_Turrets:
                destroyEnemyCount = GameController.Static.DestroyedTankerCount;
                destroyEnemyCount_1 = GameController.Static.DestroyedTurretCount;
                DestroyEnemytext.text = "" + GameController.Static.DestroyedTankerCount;
                DestroyEnemytext_1.text = "" + GameController.Static.DestroyedTurretCount;
                break;
            case Missions.Destroy_3_Tankers_And_Destroy_4_Ships:
                destroyEnemyCount = GameController.Static.DestroyedTankerCount;
                destroyEnemyCount_1 = GameController.Static.DestroyedShipCount;
                DestroyEnemytext.text = "" + GameController.Static.DestroyedTankerCount;
                DestroyEnemytext_1.text = "" + GameController.Static.DestroyedShipCount;
                break;
            case Missions.Destroy_5_Turrets_And_Destroy_5_Ships:
                destroyEnemyCount = GameController.Static.DestroyedTurretCount;
                destroyEnemyCount_1 = GameController.Static.DestroyedShipCount;
                DestroyEnemytext.text = "" + GameController.Static.DestroyedTurretCount;
                DestroyEnemytext_1.text = "" + GameController.Static.DestroyedShipCount;
                break;
            case Missions.Destroy_5_Ships_And_Destroy_3_Boss:
                destroyEnemyCount = GameController.Static.DestroyedShipCount;
                destroyEnemyCount_1 = GameController.Static.DestroyedBossCount;
                DestroyEnemytext.text = "" + GameController.Static.DestroyedShipCount;
                DestroyEnemytext_1.text = "" + GameController.Static.DestroyedBossCount;
                break;
            case Missions.Destroy_10_Tanker_And_Destroy_4_Boss:
                destroyEnemyCount = GameController.Static.DestroyedTankerCount;
                destroyEnemyCount_1 = GameController.Static.DestroyedBossCount;
                DestroyEnemytext.text = "" + GameController.Static.DestroyedTankerCount;
                DestroyEnemytext_1.text = "" + GameController.Static.DestroyedBossCount;
                break;
            case Missions.Destroy_10_Turrets_And_Destroy_5_Boss:
                destroyEnemyCount = GameController.Static.DestroyedTurretCount;
                destroyEnemyCount_1 = GameController.Static.DestroyedBossCount;
                DestroyEnemytext.text = "" + GameController.Static.DestroyedTurretCount;
                DestroyEnemytext_1.text = "" + GameController.Static.DestroyedBossCount;
                break;
        }
    }
    /// <summary>
    /// Called once from Start. It sets the target counts, labels and " / N" texts for each mission.
    /// </summary>
    void AddTotalEnemies() {
        switch (Controller.PresentMission) {

            case Missions.Destroy_6_Enemies:
                MissionInfo.text = "消灭敌人";
                TotalEnemyCount = 6;
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                // Single-target missions hide the second task row, and dual-target missions show
                // it.
                DuelTaskTextInfo.SetActive(false);
                break;
            case Missions.Destroy_6_Towers:
                MissionInfo.text = "摧毁炮塔";
                TotalEnemyCount = 6;
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                DuelTaskTextInfo.SetActive(false);
                break;
            case Missions.Destroy_6_Turrets:
                MissionInfo.text = "摧毁炮塔";
                TotalEnemyCount = 6;
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                DuelTaskTextInfo.SetActive(false);
                break;
            case Missions.Destroy_2_Boss:
                TotalEnemyCount = 2;
                MissionInfo.text = "消灭Boos";
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                DuelTaskTextInfo.SetActive(false);
                break;
            case Missions.Destroy_2_Ships:
                TotalEnemyCount = 2;
                MissionInfo.text = "摧毁船";
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                DuelTaskTextInfo.SetActive(false);
                break;
            case Missions.Detect_2_Areas:
                MissionInfo.text = "摧毁区域";
                TotalEnemyCount = 2;
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                DuelTaskTextInfo.SetActive(false);
                break;
            case Missions.Destroy_6_Tanker:
                TotalEnemyCount = 6;
                MissionInfo.text = "摧毁坦克";
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                DuelTaskTextInfo.SetActive(false);
                break;
            case Missions.Destroy_8_Turrets:
                MissionInfo.text = "摧毁炮塔";
                TotalEnemyCount = 8;
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                DuelTaskTextInfo.SetActive(false);
                break;
            case Missions.Destroy_10_Tanker:
                TotalEnemyCount = 10;
                MissionInfo.text = "摧毁坦克";
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                DuelTaskTextInfo.SetActive(false);
                break;
            case Missions.Destroy_3_Tankers_And_Destroy_3_Turrets:
                TotalEnemyCount = 3;
                TotalEnemyCount_1 = 3;
                MissionInfo.text = "摧毁坦克";
                MissionInfo_1.text = "摧毁炮塔";
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
                DuelTaskTextInfo.SetActive(true);
                break;
            case Missions.Destroy_3_Tankers_And_Destroy_4_Ships:
                TotalEnemyCount = 3;
                TotalEnemyCount_1 = 4;
                MissionInfo.text = "摧毁坦克";
                MissionInfo_1.text = "摧毁船";
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
                DuelTaskTextInfo.SetActive(true);
                break;
            case Missions.Destroy_5_Turrets_And_Destroy_5_Ships:
                TotalEnemyCount = 5;
                TotalEnemyCount_1 = 5;
                MissionInfo.text = "摧毁炮塔";
                MissionInfo_1.text = "摧毁船";
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
                DuelTaskTextInfo.SetActive(true);
                break;
            case Missions.Destroy_5_Ships_And_Destroy_3_Boss:
                TotalEnemyCount = 5;
                TotalEnemyCount_1 = 3;
                MissionInfo.text = "摧毁船";
                MissionInfo_1.text = "消灭Boos";
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
                DuelTaskTextInfo.SetActive(true);
                break;
            // For example, this mission shows " / 10" for tankers and " / 4" for bosses.
            case Missions.Destroy_10_Tanker_And_Destroy_4_Boss:
                TotalEnemyCount = 10;
                TotalEnemyCount_1 = 4;
                MissionInfo.text = "摧毁坦克";
                MissionInfo_1.text = "消灭Boos";
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
                DuelTaskTextInfo.SetActive(true);
                break;
            case Missions.Destroy_10_Turrets_And_Destroy_5_Boss:
                TotalEnemyCount = 10;
                TotalEnemyCount_1 = 5;
                MissionInfo.text = "摧毁炮塔";
                MissionInfo_1.text = "消灭Boos";
                TotalEnemiestext.text = " / " + TotalEnemyCount;
                TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
                DuelTaskTextInfo.SetActive(true);
                break;
        }
    }

    void LateUpdate() {

        // Once the pre-complete screen is up, the first click or tap moves on to the level-finish
        // menu.
        if (TouchToComplete && Input.GetKeyDown(KeyCode.Mouse0)) {
            TouchToComplete = false;
            AfterPreMissionCompleted();
        }

        if (HudMenu.activeSelf) {
            // The main bar closes 80% of the gap each frame and the secondary bar 3%, so the
            // secondary trails behind as a fading damage marker. When health drops from 1 to 0.5,
            // one frame leaves the main bar at 0.6 and the secondary at 0.985.
            if (HealthSecondaryFill.fillAmount != GameController.PlayerRemainingHealth) {
                HealthMainFill.fillAmount = Mathf.Lerp(HealthMainFill.fillAmount, GameController.PlayerRemainingHealth, 0.8f);
                HealthSecondaryFill.fillAmount = Mathf.Lerp(HealthSecondaryFill.fillAmount, GameController.PlayerRemainingHealth, 0.03f);
            }

            if (tempScore < IngameScoreCount) {
                // The step restarts from 0 every frame because of the reset below; at 60 fps the
                // curve is read at about 0.167 each frame. Only the very first frame starts from
                // the initial 1.
                scoreIncrment += Time.deltaTime * 10;
                tempScore = Mathf.Lerp(tempScore, IngameScoreCount, CurveIncrement.Evaluate(scoreIncrment));
                if (ScoreText != null) {
                    ScoreText.text = "" + Mathf.RoundToInt(tempScore);
                }
            }
            scoreIncrment = 0;
            if (tempcoincount < Coins) {
                coinsIncrment += Time.deltaTime * 10;
                tempcoincount = Mathf.Lerp(tempcoincount, Coins, CurveIncrement.Evaluate(coinsIncrment));
                if (CoinsText != null) {
                    CoinsText.text = "" + Mathf.RoundToInt(tempcoincount);
                }
            }
            coinsIncrment = 0;

            // The crosshair closes 10% of the gap to the scale ChangeCrossHairColor picked on each
            // frame.
            TargetImage.rectTransform.localScale = Vector3.Lerp(TargetImage.rectTransform.localScale, Vector3.one * targetImageScale, 0.1f);
            // Image.fillAmount is clamped to 0 to 1 by Unity, so the drains and refills land
            // exactly on 0 and 1 and these equality checks fire. Between 0 and 1 the flag keeps
            // its last value, so a partly drained bar does not refill; only an empty bar starts
            // the refill, which runs until the bar is full.
            if (bulletfirefillimage.fillAmount == 0) {
                bulletsLoaded = false;
            } else if (bulletfirefillimage.fillAmount == 1f) {
                bulletsLoaded = true;
            }
            if (bulletsLoaded == false)
                bulletfirefillimage.fillAmount = bulletfirefillimage.fillAmount + BulletReloadSpeed;


            // Here the flag is the other way round: it turns true when the fill empties and stays
            // true while the fill climbs, then turns false once the fill reaches 1.
            if (Missilefirefillimage.fillAmount == 0) {
                isMissileLoaded = true;
            } else if (Missilefirefillimage.fillAmount == 1f) {
                isMissileLoaded = false;
            }
            if (isMissileLoaded == true)
                Missilefirefillimage.fillAmount = Missilefirefillimage.fillAmount + MissileReloadSpeed;
        }
    }
    void OutOfMissionAreaDisplayActive(object Obj, System.EventArgs args) {
        OutOfMissionAreaDisplay.SetActive(true);
    }
    void OutOfMissionAreaDisplayDeActive(object Obj, System.EventArgs args) {
        OutOfMissionAreaDisplay.SetActive(false);
    }

    void ChangeCrossHairColor(object Obj, System.EventArgs args) {
        bool isEnemyOnSight = (bool)Obj;
        if (isEnemyOnSight) {
            // Subtracting the colour gives (1, 0, 0, 0.5), a half-transparent red; the else branch
            // gives a half-transparent black.
            TargetImage.color = Color.red - new Color(0, 0, 0, 0.5f);
            targetImageScale = targetImageScaleMax;
        } else {
            TargetImage.color = Color.black - new Color(0, 0, 0, 0.5f);
            targetImageScale = targetImageScaleMin;
        }
    }
    public void GameEnd(object obj, System.EventArgs args) {
        // Invoke looks the method up by its string name, so renaming lateGameEnd without changing
        // this string stops the game-end screen from appearing.
        Invoke("lateGameEnd", 1f);
    }

    void lateGameEnd() {
        AceEvents.stoploopsounds("BG_MUSIC", null);
        AceEvents.stoploopsounds("GunLoop", null);
        SaveScoreAndCoins();
        HudMenu.SetActive(false);
        // Sends the video-availability query before the 2-second wait below; canShowRewardAd is
        // read only after that wait.
        if (AceEvents.CheckIfVideoAvailable != null) {
            AceEvents.CheckIfVideoAvailable(null, null);
        }
        StartCoroutine(AceHelper.waitThenCallback(2f, delegate {
            if (canShowRewardAd) {
                watchvedio.SetActive(true);
            } else {




                GameEndMenu.SetActive(true);
                // gameEndAdRound guards the game-over ad so it plays at most once per
                // instance of this controller.
                if (gameEndAdRound == 1)
                {
                    print("任务失败");
                    if (UIData._Instance.Id == 1)
                    {
                        UIData._Instance.NOShowAd();
                        print("弹白包广告");
                    }
                    else
                    {
                        UIData._Instance.ShowAd();
                        print("弹广告");

                    }
                    
                    gameEndAdRound = 2;
                }
            }
        }));
        // The blur turns on right away, while the choice of menu waits for the delayed callback.
        blurScript.enabled = true;
    }

    /// <summary>
    /// This path has no counter like gameEndAdRound, so the ad branch runs every time the event
    /// arrives. The menus wait for the click that LateUpdate watches through TouchToComplete.
    /// </summary>
    public void MissionComplete(object obj, System.EventArgs args) {
        AceEvents.stoploopsounds("GunLoop", null);
        TouchToComplete = true;
        PreMissionComplete.SetActive(true);
       
        if (UIData._Instance.Id == 1)
        {
            UIData._Instance.NOShowAd();
            print("弹白包广告");
        }
        else
        {
            UIData._Instance.ShowAd();
            print("弹广告");

        }
        print("任务成功");

    }

    void AfterPreMissionCompleted() {

        PreMissionComplete.SetActive(false);
        // GameEndMenu is hidden too, so it cannot stay up behind the level-finish menu.
        GameEndMenu.SetActive(false);
        blurScript.enabled = true;
        SaveScoreAndCoins();
        HudMenu.SetActive(false);
        LevelFinishMenu.SetActive(true);
        AceEvents.stoploopsounds("GunLoop", null);
        AceEvents.stoploopsounds("BG_MUSIC", null);
    }

    /// <summary>
    /// Overwrites, never adds to, the stored values. They are the displayed totals, already
    /// multiplied by 100. Both game over and level finish call this.
    /// </summary>
    void SaveScoreAndCoins() {
        PlayerPrefs.SetInt("CollectedCoins", Coins);
        PlayerPrefs.SetInt("InGameScore", IngameScoreCount);
    }
    void OnBulletsLoad(object obj, System.EventArgs args) {
        BulletFillDrain = (float)obj;
        // Because fillAmount cannot go below 0, a drain of 0.25 takes a full bar to 0.75, 0.5,
        // 0.25, then exactly 0, and LateUpdate then starts the refill.
        bulletfirefillimage.fillAmount = bulletfirefillimage.fillAmount - BulletFillDrain;

    }
    void OnMissileLoad(object obj, System.EventArgs args) {
        MissileFillDrain = (float)obj;
        Missilefirefillimage.fillAmount = Missilefirefillimage.fillAmount - MissileFillDrain;
        MissileCountText.text = "" + NumberOfMissiles;
    }

    void OnMissileCount() {
        MissileCountText.text = "" + NumberOfMissiles;
    }
    void OnBulletHitCount(object obj, System.EventArgs args) {
    }
    void OnButtonDown(object obj, System.EventArgs args)
       {
        // Buttons are told apart by substring of their name, and the first matching branch wins.
        // Only retry accepts both casings; the other checks are case-sensitive.
        string buttonName = obj.ToString();

        if (buttonName.Contains("pause")) {
            blurScript.enabled = true;
            AceEvents.stoploopsounds("BG_MUSIC", null);
        }
        else if (buttonName.Contains("Resume")) {
            blurScript.enabled = false;
            AceEvents.playloopsounds("BG_MUSIC", null);
        }
        else if (buttonName.Contains("retry") || buttonName.Contains("Retry")) {
            PlayerPrefs.SetString("LoadLevel", SceneManager.GetActiveScene().name);
            GameEndMenu.SetActive(false);
            LevelFinishMenu.SetActive(false);
            ResumeMenu.SetActive(false);
            LoadingMenu.SetActive(true);

        }
        else if (buttonName.Contains("home")) {
            PlayerPrefs.SetString("LoadLevel", "MainMenu");
            GameEndMenu.SetActive(false);
            LevelFinishMenu.SetActive(false);
            ResumeMenu.SetActive(false);
            LoadingMenu.SetActive(true);
        } else if (buttonName.Contains("NextLevel")) {
            // Stores the next build index as text; from build index 3 this saves "4".
            PlayerPrefs.SetString("LoadLevel", SceneManager.GetActiveScene().buildIndex + 1+"");
            GameEndMenu.SetActive(false);
            LevelFinishMenu.SetActive(false);
            ResumeMenu.SetActive(false);
            LoadingMenu.SetActive(true);
        }
    }
}
