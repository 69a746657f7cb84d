/// <summary>
/// The game's static event hub. Senders invoke a handler with (value, null) and listeners add
/// themselves with +=, so an event that nobody listens to is null.
/// </summary>
public static class AceEvents {
    public static System.EventHandler AddCoins, AddScore, OnGameEnd, OnEnemyDestroyed, OnPlayerHealthPickup, OnMissionComplete;
    public static System.EventHandler MissionInfoEnable, MissionInfoDisable, MisionInfoTimeSet, isEnemyOnSight, UpdateHeightUi;
    public static System.EventHandler BulletsLoad, MissileLoad, OnBulletHitCount, AceTweenCall, OnPlayerRespawn;
    public static System.EventHandler stoploopsounds, playloopsounds, playSingleshotsounds, CheckIfVideoAvailable, showVideo;
}
