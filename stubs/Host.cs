// Stand-in for the Unity engine's player loop, not Unity's code. The host builds a scene's objects, then
// steps frames on a fixed clock: Awake and Start at an object's first frame, then Update, FixedUpdate, the
// engine's own step, due coroutines and OnGUI; what the host does between frames comes before Update. An exception in a script ends the run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double wakeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static double now;

        // A new launch: no objects, no saved keys, nothing pressed.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            doomed.Clear();
            now = 0;
            PlayerPrefs.DeleteAll();
            Input.axes.Clear();
            AudioListener.pause = false;
            Application.isLoadingLevel = false;
            Application.loadedLevelName = Application.openedURL = null;
            Application.quitRequested = false;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
                Frame();
        }

        public static void Frame()
        {
            bool loading = Application.isLoadingLevel;
            GUI.drawn.Clear();
            Component[] components = Components().ToArray();
            MonoBehaviour[] behaviours = components.OfType<MonoBehaviour>().ToArray();
            // A behaviour that is disabled on its first frame is marked awoken, but Call skips it,
            // so it never gets Awake. Unity calls Awake on a disabled script as long as its object
            // is active.
            foreach (MonoBehaviour b in behaviours.Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours)
                Call(b, "Update");
            // FixedUpdate runs once per frame right after Update, on the same 0.02 s step. Unity
            // runs it on its own fixed timestep, before Update, and possibly several times or not
            // at all in a frame.
            foreach (MonoBehaviour b in behaviours)
                Call(b, "FixedUpdate");
            foreach (Component c in components)
                c.Step(Time.deltaTime);
            foreach (var c in coroutines.ToArray())
            {
                if (c.wakeAt > now + 1e-6)
                    continue;
                coroutines.Remove(c);
                if (c.owner)
                    Resume(c.owner, c.routine);
            }
            foreach (MonoBehaviour b in behaviours)
                Call(b, "OnGUI");
            now += Time.deltaTime;
            foreach (var d in doomed.ToArray())
            {
                if (d.at > now + 1e-6)
                    continue;
                doomed.Remove(d);
                Kill(d.target);
            }
            Input.keysDown.Clear();
            if (loading)
                Application.isLoadingLevel = false;
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToArray(); }
        internal static IEnumerable<Component> Components() { return Live().SelectMany(g => g.components).ToArray(); }

        internal static void Call(MonoBehaviour b, string name, params object[] args)
        {
            if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy)
                return;
            if (!messages.TryGetValue((b.GetType(), name), out MethodInfo method))
                messages[(b.GetType(), name)] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // Runs a coroutine to its next yield; a WaitForSeconds puts it to sleep on the frame clock.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, now + (routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime)));
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target)
                doomed.Add((target, now + delay));
        }

        static void Kill(Object target)
        {
            if (!target)
                return;
            if (target is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject g = (GameObject)target;
            foreach (Transform child in g.transform.children.ToArray())
                Kill(child.gameObject);
            g.transform.parent?.children.Remove(g.transform);
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            objects.Remove(g);
        }

        // Application.LoadLevel: every root object that DontDestroyOnLoad did not keep goes.
        internal static void UnloadScene()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent is null && !g.kept).ToArray())
                Kill(g);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s for every frame, unlike Unity, where deltaTime is the measured length of
        /// the previous frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }
        /// <summary>
        /// Same as GetAxis here. In Unity, GetAxis is smoothed for keyboard and joystick input and
        /// GetAxisRaw is not.
        /// </summary>
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        // The host plays the user: an axis holds its value, a key is down for the next frame.
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        static T Get<T>(string key, T missing) { return saved.TryGetValue(key, out object value) ? (T)value : missing; }
        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetInt(string key, int value) { saved[key] = value; }
        public static void SetFloat(string key, float value) { saved[key] = value; }
        public static void SetString(string key, string value) { saved[key] = value; }
        public static void DeleteAll() { saved.Clear(); }
    }

    // Records what was asked; a level load lasts one frame.
    public static class Application
    {
        public static bool isLoadingLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        public static string openedURL { get; internal set; }
        public static bool quitRequested { get; internal set; }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            isLoadingLevel = true;
            Host.UnloadScene();
        }
        /// <summary>
        /// Both only record the request, and the program keeps running; Unity opens the URL and
        /// closes the player.
        /// </summary>
        public static void OpenURL(string url) { openedURL = url; }
        public static void Quit() { quitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Prints the same as Log, unlike Unity, which logs the message as an error.
        /// </summary>
        public static void LogError(object message) { Console.WriteLine(message); }
    }
}
