using System.Collections;
using UnityEngine;

public static class AceHelper {
    /// <summary>
    /// Waits the given seconds of game time, then calls back; run it with StartCoroutine.
    /// </summary>
    public static IEnumerator waitThenCallback(float seconds, System.Action callback) {
        yield return new WaitForSeconds(seconds);
        callback();
    }

    /// <summary>
    /// Maps the value linearly from the range from1..to1 onto from2..to2, without clamping.
    /// </summary>
    public static float Remap(this float value, float from1, float to1, float from2, float to2) {
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }
}
