/*
 * Slides the tween in from half a screen width to zero. After 1 plus delayToRight, it slides out
 * to four screen widths left while fading blackBg. About 1.2 after that, it deactivates the parent
 * object.
 */
using UnityEngine;

public class ChainTween : MonoBehaviour {

    public AceTweener tween, Scaletween;
    public float delayToRight;
    public GameObject blackBg;

    public void Start()
    {
        tween.tweenBegin = new Vector3(Screen.width / 2, 0, 0);
        tween.tweenFinish = Vector3.zero;
        tween.beginTween();
        StartCoroutine(AceHelper.waitThenCallback(1,delegate 
        {
            goToRightTween();
        }));
    }

    public void goToRightTween()
    {
        // With delayToRight at 2, the slide-out starts 3 after Start.
        StartCoroutine(AceHelper.waitThenCallback(delayToRight, delegate
        {
            tween.tweenBegin = Vector3.zero;
            tween.tweenFinish = new Vector3(Screen.width * -4, 0, 0);
            tween.beginTween();
            blackBg.GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0, 1, true);
            transform.localScale = Vector3.one;
            StartCoroutine(AceHelper.waitThenCallback(1.2f, delegate
            {
                transform.parent.gameObject.SetActive(false);
            }));
        }));
    }

}
