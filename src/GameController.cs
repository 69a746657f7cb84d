using UnityEngine;

/// <summary>
/// The level's controller as the HUD reads it: the mission being played, the player's health as a
/// 0..1 fraction and the kill counters that the level's enemies add to.
/// </summary>
public class GameController : MonoBehaviour {
    public static GameController Static;
    public static float PlayerRemainingHealth;
    public Missions PresentMission;
    public int DestroyedEnemiesCount, DestroyedTankerCount, DestroyedTurretCount, DestroyedTowerCount, DestroyedShipCount, DestroyedBossCount, DetectAreaCount;

    void Awake() {
        Static = this;
    }
}
