// Stand-in for the Unity engine (namespace UnityEngine): a plain .NET replacement that draws and
// plays nothing. It holds only the members that the game's scripts, example/ and tests/ call; the
// player loop that drives the behaviours is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    /// <summary>
    /// An in-memory imitation of the UnityEngine members the scripts use. Objects form a tree under
    /// Host's roots, and SetActive and AddComponent hand each change to Host.Refresh, which sends
    /// the lifecycle messages. Coroutines and Invoke calls advance only when Host.Frame steps them,
    /// and Time, Input and AudioSource keep only the values Host and the scripts set.
    /// </summary>
    public class Object {
        public virtual string name { get; set; }

        // Finds the component of the first object that is active in the loaded scene.
        public static T FindObjectOfType<T>() where T : Object {
            foreach (GameObject go in Host.AllObjects()) {
                T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
                if (found != null) return found;
            }
            return null;
        }
    }

    public enum PrimitiveType { Sphere }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // The host builds a scene's objects under a parent, shown or hidden; an object without a
        // parent is a root of the loaded scene.
        public GameObject(string name, Transform parent = null, bool active = true) {
            this.name = name;
            activeSelf = active;
            transform = new RectTransform { gameObject = this, parent = parent };
            if (parent == null) Host.roots.Add(this);
            else parent.children.Add(transform);
        }

        /// <summary>
        /// Unity also gives a primitive its mesh, renderer and collider; this stub gives only an
        /// empty object named after the type, such as "Sphere".
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) {
            return new GameObject(type.ToString());
        }

        public void SetActive(bool value) {
            if (activeSelf == value) return;
            activeSelf = value;
            Host.Refresh(this);
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        // On an active object the new behaviour gets Awake and OnEnable at once, as in Unity.
        public Component AddComponent(Type type) {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Host.Refresh(this);
            return component;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>() {
            return gameObject.GetComponents<T>();
        }
    }

    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; internal set; }
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
    }

    // Every object here carries a RectTransform, which serves as its plain Transform as well.
    public class RectTransform : Transform { }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started, live;
        internal readonly List<Routine> routines = new List<Routine>();

        public void StartCoroutine(IEnumerator routine) {
            Routine running = new Routine(routine);
            routines.Add(running);
            if (!running.Step()) routines.Remove(running);
        }

        public void Invoke(string methodName, float time) {
            StartCoroutine(InvokeLater(methodName, time));
        }

        IEnumerator InvokeLater(string methodName, float time) {
            yield return new WaitForSeconds(time);
            Host.Send(this, methodName);
        }

        public static void print(object message) {
            Debug.Log(message);
        }

        // Steps each coroutine whose wait is over; a step may stop the others.
        internal void RunDueRoutines() {
            foreach (Routine routine in routines.ToArray()) {
                if (routines.Contains(routine) && routine.Due && !routine.Step()) routines.Remove(routine);
            }
        }
    }

    class Routine {
        readonly IEnumerator steps;
        float resumeAt;
        int frame;

        internal Routine(IEnumerator steps) {
            this.steps = steps;
        }

        internal bool Due { get { return Time.time >= resumeAt && Host.frameCount > frame; } }

        // Runs to the next yield; false once the routine has ended.
        internal bool Step() {
            if (!steps.MoveNext()) return false;
            // Every yield other than WaitForSeconds resumes on the next frame here, while Unity
            // resumes WaitForEndOfFrame later in the same frame.
            WaitForSeconds wait = steps.Current as WaitForSeconds;
            resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
            frame = Host.frameCount;
            return true;
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public class Camera : Behaviour { }

    public class HideInInspector : Attribute { }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator *(Vector3 v, float d) {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
            return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
        }

        public override string ToString() {
            return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }

        public static Color operator -(Color x, Color y) {
            return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
        }

        public override string ToString() {
            return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    public static class Mathf {
        public static float Clamp(float value, float min, float max) {
            return value < min ? min : value > max ? max : value;
        }

        public static float Lerp(float a, float b, float t) {
            return a + (b - a) * Clamp(t, 0, 1);
        }

        public static int RoundToInt(float f) {
            return (int)Math.Round(f);
        }
    }

    public struct Keyframe {
        public float time, value;

        public Keyframe(float time, float value) {
            this.time = time;
            this.value = value;
        }
    }

    public class AnimationCurve {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) {
            this.keys = keys;
        }

        // Straight lines between the keys, held flat before the first key and after the last.
        public float Evaluate(float time) {
            // Between keys this stub draws straight lines, unlike Unity, which draws Hermite
            // curves from the keys' tangents. Keyframe(time, value) gives zero tangents, so in
            // Unity the curve eases flat into each key.
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++) {
                if (time <= keys[i].time) {
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { None, Mouse0, Escape, G, P }

    public static class Input {
        // The key that the host holds down for the current frame only.
        internal static KeyCode pressed;

        public static bool GetKeyDown(KeyCode key) {
            return key == pressed;
        }

        public static bool GetKeyUp(KeyCode key) {
            // This returns true in the same frame as GetKeyDown, unlike Unity, which reports the
            // release in a later frame.
            return key == pressed;
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) {
            object value;
            return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "") {
            object value;
            return prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value) {
            prefs[key] = value;
        }

        public static void SetString(string key, string value) {
            prefs[key] = value;
        }

        public static void DeleteAll() {
            prefs.Clear();
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message) {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message) {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application {
        // A host setting.
        public static string productName = "Game";

        public static void Quit() {
            Debug.Log("Application.Quit: the player quits");
            Host.Quitting = true;
        }

        // Nothing is rendered, so the file saved under the given name is a blank placeholder.
        public static void CaptureScreenshot(string filename, int superSize) {
            File.WriteAllBytes(filename, new byte[0]);
            Debug.Log("Screenshot saved: " + filename);
        }
    }

    // Host settings.
    public static class Screen {
        public static int width = 1280, height = 720;
    }

    public class AudioClip : Object {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    // Plays nothing: it keeps its clip and loop, and counts as playing from Play until Stop, or
    // until the clip's length has passed when it does not loop.
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;
        bool playing;
        float startedAt;

        public bool isPlaying {
            get { return playing && clip != null && (loop || Time.time < startedAt + clip.length); }
        }

        public void Play() {
            playing = true;
            startedAt = Time.time;
        }

        public void Stop() {
            playing = false;
        }
    }
}
