using UnityEngine;

/// <summary>
/// Once beginTween is called, moves this object's local position from tweenBegin to tweenFinish
/// over tweenTime seconds, ending exactly on tweenFinish.
/// </summary>
public class AceTweener : MonoBehaviour {
    public Vector3 tweenBegin, tweenFinish;
    public float tweenTime = 1;
    float elapsed;
    bool tweening;

    public void beginTween() {
        elapsed = 0;
        tweening = true;
        transform.localPosition = tweenBegin;
    }

    void Update() {
        if (!tweening) return;
        elapsed += Time.deltaTime;
        tweening = elapsed < tweenTime;
        transform.localPosition = tweening ? Vector3.Lerp(tweenBegin, tweenFinish, elapsed / tweenTime) : tweenFinish;
    }
}
