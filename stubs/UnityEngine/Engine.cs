// A plain stand-in for the Unity engine, which cannot be had here: the host's part (frame loop, scene
// loading, input), which the start and the tests drive, and the engine services that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float due;
        }

        internal const float FrameTime = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject obj, float due)> doomed = new List<(GameObject, float)>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> down = new HashSet<string>();
        static HashSet<string> pressed = new HashSet<string>();
        static string pending;
        static AsyncOperation loading;
        internal static int frames;

        public static bool quit;
        internal static string scene { get; private set; } = "";
        static float time => frames * FrameTime;

        // Every active object of the scene, children included.
        public static List<GameObject> Objects => roots.SelectMany(Active).ToList();

        static IEnumerable<GameObject> Active(GameObject o) =>
            o.activeSelf ? o.transform.children.SelectMany(c => Active(c.gameObject)).Prepend(o) : Enumerable.Empty<GameObject>();

        public static void AddScene(string name, Action build) => scenes[name] = build;

        // An axis holds its value until changed; a key or button is down for the next frame only.
        public static void Hold(string axis, float value) => axes[axis] = value;

        public static void Press(string name) => pressed.Add(name);

        // Takes an object out of every scene, to be used as a prefab.
        public static GameObject Prefab(GameObject obj)
        {
            roots.Remove(obj);
            return obj;
        }

        // A name with no scene in the build logs an error and loads nothing; else the load happens next frame.
        internal static AsyncOperation Load(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded: it is not in the build");
                return null;
            }
            pending = name;
            return loading = new AsyncOperation();
        }

        // A new run: every object goes, with input, saved prefs, coroutines and pending destroys.
        public static void Reset()
        {
            foreach (var o in roots.ToList()) DestroyNow(o);
            routines.Clear();
            doomed.Clear();
            axes.Clear();
            pressed.Clear();
            down.Clear();
            PlayerPrefs.values.Clear();
            Physics2D.touching.Clear();
            pending = null;
            scene = "";
            quit = false;
        }

        public static void Run(float seconds)
        {
            for (var i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
        }

        // One frame of 0.02 s: the pending scene load, Awake and Start of new scripts, FixedUpdate, the physics
        // step, Update, coroutines, then the destroys due.
        public static void Frame()
        {
            frames++;
            (down, pressed) = (pressed, new HashSet<string>());
            if (pending != null)
            {
                foreach (var o in roots.ToList()) if (!o.kept) DestroyNow(o);
                scene = pending;
                pending = null;
                scenes[scene]();
                loading.Complete();
            }
            foreach (var s in Scripts()) if (!s.awoken) { s.awoken = true; Send(s, "Awake"); }
            foreach (var s in Scripts()) if (!s.started) { s.started = true; Send(s, "Start"); }
            foreach (var s in Scripts()) if (s.started) Send(s, "FixedUpdate");
            Physics2D.Step();
            foreach (var s in Scripts()) if (s.started) Send(s, "Update");
            foreach (var r in routines.Where(r => r.due <= time + 1e-4f).ToList()) Resume(r);
            foreach (var d in doomed.Where(d => d.due <= time + 1e-4f).ToList())
            {
                doomed.Remove(d);
                DestroyNow(d.obj);
            }
        }

        static List<MonoBehaviour> Scripts() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Calls a message by reflection, private methods too, on every script of an active object.
        internal static void Send(GameObject obj, string message, params object[] args)
        {
            foreach (var s in obj.components.OfType<MonoBehaviour>().ToList()) Send(s, message, args);
        }

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            if (!script || !script.gameObject.activeInHierarchy) return;
            try
            {
                script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        // A coroutine runs to its next yield, and dies with its object.
        static void Resume(Routine r)
        {
            try
            {
                if (r.owner && r.body.MoveNext())
                {
                    r.due = time + (r.body.Current is WaitForSeconds wait ? wait.seconds : FrameTime);
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            routines.Remove(r);
        }

        internal static void Destroy(GameObject obj, float t)
        {
            if (obj) doomed.Add((obj, time + t));
        }

        static void DestroyNow(GameObject obj)
        {
            foreach (var child in obj.transform.children.ToList()) DestroyNow(child.gameObject);
            obj.transform.parent?.children.Remove(obj.transform);
            roots.Remove(obj);
            foreach (var c in obj.components) c.destroyed = true;
            obj.destroyed = true;
        }
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
        public static int frameCount => Engine.frames;
    }

    public enum KeyCode { E }

    public static class Input
    {
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out var value) ? value : 0;
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key.ToString());
        public static bool GetButtonDown(string buttonName) => Engine.down.Contains(buttonName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetFloat(string key, float value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out var value) && value is float f ? f : 0;
        public static void SetString(string key, string value) => values[key] = value;
    }

    // The editor's renderer, which is not rebuilt: its calls draw nothing.
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    // Keeps the parameters set on it; there is no animation to play.
    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
    }

    // There is no renderer: it draws nothing.
    public class SpriteRenderer : Component { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public event Action<AsyncOperation> completed;

        internal void Complete() => completed?.Invoke(this);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.Load(sceneName);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Text : Component { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}
