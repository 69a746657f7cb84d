// Stand-in for the renderer's blur effect (UnityStandardAssets.ImageEffects.BlurOptimized): nothing
// is drawn here, so it only keeps the enabled flag that the scripts switch.
namespace UnityStandardAssets.ImageEffects {
    public class BlurOptimized : UnityEngine.MonoBehaviour { }
}
