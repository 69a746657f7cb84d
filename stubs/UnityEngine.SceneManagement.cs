// Stand-in for the Unity engine's scene manager (namespace UnityEngine.SceneManagement): the active
// scene is the one that the host loaded last.
namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name { get; }
        public int buildIndex { get; }

        internal Scene(string name, int buildIndex) {
            this.name = name;
            this.buildIndex = buildIndex;
        }
    }

    public static class SceneManager {
        internal static Scene active;

        public static Scene GetActiveScene() {
            return active;
        }
    }
}
