// Stand-in for the Unity engine's UI (namespace UnityEngine.UI): nothing is drawn; each element
// keeps the values that the scripts set.
namespace UnityEngine.UI {
    public class Graphic : MonoBehaviour {
        public Color color = new Color(1, 1, 1, 1);
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        // Nothing fades here: the renderer takes the alpha at once.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) {
            canvasRenderer.SetAlpha(alpha);
        }
    }

    public class Image : Graphic {
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
    }

    public class Text : Graphic {
        public string text = "";
    }

    public class Slider : MonoBehaviour {
        float current;
        public float value { get { return current; } set { current = Mathf.Clamp(value, 0, 1); } }
    }
}

namespace UnityEngine {
    public class CanvasRenderer {
        float alpha = 1;

        public float GetAlpha() {
            return alpha;
        }

        public void SetAlpha(float alpha) {
            this.alpha = alpha;
        }
    }
}
