// Stand-in for the Unity engine: the host's side, which Unity's player does and the game's scripts
// never call. It loads a built scene, runs frames (the player loop), presses keys and taps buttons.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public static class Host {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static int frameCount;
        public static bool Quitting { get; internal set; }

        // Unloads the scene before (each behaviour gets OnDisable) and activates the root of a scene
        // built inactive: each behaviour in it gets Awake, then OnEnable.
        public static void Load(GameObject root, string sceneName, int buildIndex) {
            foreach (GameObject old in roots.ToArray().Reverse()) {
                if (old == root) continue;
                old.SetActive(false);
                roots.Remove(old);
            }
            SceneManager.active = new Scene(sceneName, buildIndex);
            root.SetActive(true);
        }

        // One frame: Start where due, Update, due Invoke calls and coroutine steps, LateUpdate.
        public static void Frame(float deltaTime = 1 / 30f) {
            frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> all = Behaviours(AllObjects());
            foreach (MonoBehaviour b in all) {
                if (Runs(b) && !b.started) {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in all) if (Runs(b)) Send(b, "Update");
            foreach (MonoBehaviour b in all) if (Runs(b)) b.RunDueRoutines();
            foreach (MonoBehaviour b in all) if (Runs(b)) Send(b, "LateUpdate");
            Input.pressed = KeyCode.None;
        }

        public static void Run(float seconds, float deltaTime = 1 / 30f) {
            for (float t = 0; t < seconds; t += deltaTime) Frame(deltaTime);
        }

        // Holds the key down for one frame.
        public static void Press(KeyCode key) {
            Input.pressed = key;
            Frame();
        }

        // Presses the pointer on the scene's object of that name.
        public static void Tap(string objectName) {
            GameObject button = AllObjects().First(go => go.name == objectName);
            foreach (IPointerDownHandler handler in button.GetComponents<IPointerDownHandler>()) {
                handler.OnPointerDown(new PointerEventData());
            }
        }

        internal static IEnumerable<GameObject> AllObjects() {
            return roots.ToArray().SelectMany(Tree);
        }

        static IEnumerable<GameObject> Tree(GameObject go) {
            return new[] { go }.Concat(go.transform.children.ToArray().SelectMany(child => Tree(child.gameObject)));
        }

        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> objects) {
            return objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Runs(MonoBehaviour b) {
            return b.live && b.enabled;
        }

        // Brings each behaviour under the object in line with its active state: Awake (once) and
        // OnEnable on activation, OnDisable on deactivation, in reverse order, which also stops its
        // coroutines and invokes.
        internal static void Refresh(GameObject go) {
            List<MonoBehaviour> all = Behaviours(Tree(go));
            if (!go.activeInHierarchy) all.Reverse();
            foreach (MonoBehaviour b in all) {
                bool live = b.gameObject.activeInHierarchy;
                if (live == b.live) continue;
                b.live = live;
                if (live) {
                    if (!b.awoken) {
                        b.awoken = true;
                        Send(b, "Awake");
                    }
                    Send(b, "OnEnable");
                } else {
                    b.routines.Clear();
                    Send(b, "OnDisable");
                }
            }
        }

        // Calls a message by name, private ones too, where the behaviour has it.
        internal static void Send(MonoBehaviour b, string message) {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
