/*
 * Declares the shared enumerations that choose behaviour across the game: tween and fade kinds,
 * gun layouts, scripted task and button actions, easing curves, action triggers, health and state
 * categories, missions and menu layouts. Only names and values are defined here; the code that
 * uses them decides what each member does.
 */
using UnityEngine;

public enum TweenerType
{Position,Scale,UIPosition}

public enum FadeType
{FadeIn,FadeOut,Fade0To1to0}


public enum GunType
{
    single, Dual, triple, Quad
}
/// <summary>
/// TaskType and the other enums without explicit values number from 0 in order, so inserting a
/// member shifts every later value and changes the meaning of values Unity has serialized in
/// inspector fields.
/// </summary>
public enum TaskType
{Activate,Deactivate,SendMessage,BroadCastMessage,AceActionScriptCall,DestroyThisObject,DestroyTarget,PlaySingleShotSound,PlayLoopSound,StopLoopSound,AddCoins,AddScore,SetPosition,SetRotation,SetScale,SetTransfrom,Translate,Rotate}

public enum ButtonType
{
    EventGenerator,
    TargetActiveDeactiveParent,
    TargetActiveOnly,
    ScriptActive,
    ScriptDisable,
    SetPlayerPrefence,
    SetPlayerPrefenceInt,
    OpenUrl,
    ApplicationQuit,
    LoadNextLevel,
    LoadLevel,
    LoadedLevel,
    GamePaused,
    Gameresumed,
    FbLike,
    StopMusic,
    StartMusic,
    PramoteGame,
    OpenReview,
    AceActionScriptCall,
    AceTweenScriptCall
}

//Tween Enums
public enum TweenType{TweenPosition,TweenRotation,TweenAlpha}
/// <summary>
/// Ease gives explicit values 0 to 40, Linear and then groups of four (In, Out, InOut, OutIn) per
/// curve, so stored numbers keep their meaning if members are reordered.
/// </summary>
public enum Ease
{
Linear=0,
EaseInQuad=1,
EaseOutQuad=2,
EaseInOutQuad=3,
EaseOutInQuad=4,
EaseInCubic=5,
EaseOutCubic=6,
EaseInOutCubic=7,
EaseOutInCubic=8,
EaseInQuart=9,
EaseOutQuart=10,
EaseInOutQuart=11,
EaseOutInQuart=12,
EaseInQuint=13,
EaseOutQuint=14,
EaseInOutQuint=15,
EaseOutInQuint=16,
EaseInSine=17,
EaseOutSine=18,
EaseInOutSine=19,
EaseOutInSine=20,
EaseInExpo=21,
EaseOutExpo=22,
EaseInOutExpo=23,
EaseOutInExpo=24,
EaseInCirc=25,
EaseOutCirc=26,
EaseInOutCirc=27,
EaseOutInCirc=28,
EaseInElastic=29,
EaseOutElastic=30,
EaseInOutElastic=31,
EaseOutInElastic=32,
EaseInBack=33,
EaseOutBack=34,
EaseInOutBack=35,
EaseOutInBack=36,
EaseInBounce=37,
EaseOutBounce=38,
EaseInOutBounce=39,
EaseOutInBounce=40
}

public enum ActionState
{
    OnEnable,
    OnDisable,
    OnTriggerEnter,
    OnTriggerExit,
    OnCollisionEnter,
    OnCollisionExit,
    ScriptCall
}

public enum TargetFindMedhtod
{thisObject,byCollision,byTriggered,byTag,byName}
public enum ActionType
{
    GameEvents,UnityEvents
}

public enum HealthStates
{player,Turret,WatchTowers,Ships,terrorist,Tanker,Boss,DestroyedObjects}
public enum ParticleState
{System,Emmiter}
public enum playerStates
{idle,alive,dead,none}
public enum TurretStates
{idle,attack,dead}
public enum BulletStates
{Reset,start,movement,Ready,End,none}
public enum Missions
{
    Destroy_6_Enemies,
    Destroy_6_Towers,
    Destroy_6_Turrets,
    Destroy_2_Boss,
    Destroy_2_Ships,
    Detect_2_Areas,
    Destroy_6_Tanker,
    Destroy_8_Turrets,
    Destroy_10_Tanker,
    Destroy_3_Tankers_And_Destroy_3_Turrets,
    Destroy_3_Tankers_And_Destroy_4_Ships,
    Destroy_5_Turrets_And_Destroy_5_Ships,
    Destroy_5_Ships_And_Destroy_3_Boss,
    Destroy_10_Tanker_And_Destroy_4_Boss,
    Destroy_10_Turrets_And_Destroy_5_Boss,
    /// <summary>
    /// Ended has value 15, following the fifteen missions numbered 0 to 14.
    /// </summary>
    Ended
}
public enum scorecardstates {show_score,show_bestScore,show_buttons ,show_currency,None };
public enum OtherObject{AnyOne,SpecifiedName,SpecifiedTag}

public enum levelType{Buttonlayout,slideLayout}
