// Stand-in for the phone's vibrator (Vibration): there is no device here, so a request is logged.
public static class Vibration {
    public static void Vibrate(long milliseconds) {
        UnityEngine.Debug.Log("Vibration: " + milliseconds + " ms");
    }
}
