// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement): only the members the game's scripts call, plus Engine.Run, which
// does the player loop's work for a number of seconds. No renderer, physics or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object exists) => exists != null && !exists.destroyed;

        public static void Destroy(Object obj)
        {
            // Only sets a flag. The object stays in the lists and can still be found, and
            // OnDestroy is not called. Unity removes the object at the end of the frame and calls
            // OnDestroy.
            if (obj != null) obj.destroyed = true;
        }

        public static Object FindObjectOfType(Type type) =>
            GameObject.Live().SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);

        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string name;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        internal static List<GameObject> Live() => all.Where(go => go.activeSelf).ToList();

        public static GameObject Find(string name) => Live().FirstOrDefault(go => go.name == name);

        /// <summary>A change is printed, where a device would show or hide the object.</summary>
        public void SetActive(bool value)
        {
            if (value != activeSelf)
                Debug.Log($"[{name}] {(value ? "on" : "off")}");
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            if (components.ToList().Count(c => Engine.Call(c, methodName, out _)) == 0)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, frame = Engine.frame };
            coroutine.stack.Push(routine);
            Engine.coroutines.Add(coroutine);
            if (!coroutine.Step())
                Engine.coroutines.Remove(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => Engine.coroutines.Remove(routine);

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, methodName, Time.time + time));
    }

    /// <summary>Runs the frames as Unity's player loop does, at a fixed step of Time.deltaTime.</summary>
    public static class Engine
    {
        internal static int frame;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes =
            new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Action> nextFrame = new List<Action>();

        /// <summary>The one call added to Unity's API: runs the frames for this many seconds.</summary>
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--)
                Frame();
        }

        static void Frame()
        {
            frame++;
            Time.time = frame * Time.deltaTime;
            var later = nextFrame.ToList();
            nextFrame.Clear();
            later.ForEach(action => action());
            foreach (var behaviour in Behaviours().Where(b => !b.started).ToList())
            {
                if (!Alive(behaviour)) continue;
                behaviour.started = true;
                Call(behaviour, "Start", out var result);
                if (result is IEnumerator routine)
                    behaviour.StartCoroutine(routine);
            }
            foreach (var behaviour in Behaviours().Where(b => b.started).ToList())
                if (Alive(behaviour))
                    Call(behaviour, "Update");
            foreach (var coroutine in coroutines.ToList())
            {
                if (!coroutines.Contains(coroutine) || coroutine.frame == frame) continue;
                if (!Alive(coroutine.owner) || coroutine.Ready() && !coroutine.Step())
                    coroutines.Remove(coroutine);
            }
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (!due.target.gameObject.destroyed)
                    Call(due.target, due.method);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            GameObject.Live().SelectMany(go => go.components.OfType<MonoBehaviour>());

        static bool Alive(MonoBehaviour behaviour) =>
            behaviour.gameObject.activeSelf && !behaviour.gameObject.destroyed;

        internal static void Call(object target, string methodName) => Call(target, methodName, out _);

        /// <summary>Calls a parameterless method by name, public or not, as Unity's messages do.</summary>
        internal static bool Call(object target, string methodName, out object result)
        {
            var method = target.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            result = method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            return method != null;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal int frame;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> Ready = () => true;

        /// <summary>Runs the routine to its next yield; false once it has finished.</summary>
        internal bool Step()
        {
            while (stack.Count > 0)
            {
                var routine = stack.Peek();
                if (!routine.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                switch (routine.Current)
                {
                    case IEnumerator nested:
                        stack.Push(nested);
                        continue;
                    case WaitForSeconds wait:
                        float until = Time.time + wait.seconds;
                        Ready = () => Time.time >= until;
                        break;
                    case AsyncOperation operation:
                        Ready = () => operation.isDone;
                        break;
                    // A yielded Coroutine lands here and resumes on the next frame without waiting
                    // for that coroutine, unlike Unity, which waits until it ends.
                    default:
                        Ready = () => true;
                        break;
                }
                return true;
            }
            return false;
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/64 second, so one second is 64 frames; in Unity it is the measured length of
        /// the last frame.
        /// </summary>
        public static float deltaTime => 1f / 64;
        public static float time { get; internal set; }
        /// <summary>
        /// Follows the frame clock, unlike Unity, where it is wall-clock time since startup.
        /// </summary>
        public static float realtimeSinceStartup => time;
    }

    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public enum LogType { Error, Log }

    public static class Debug
    {
        public static void Log(object message) => Write(message, LogType.Log);

        public static void LogError(object message) => Write(message, LogType.Error);

        static void Write(object message, LogType type)
        {
            (type == LogType.Error ? Console.Error : Console.Out).WriteLine(message);
            Application.Raise(message?.ToString(), type);
        }
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Passes an empty stack trace, where Unity passes the call stack.
        /// </summary>
        internal static void Raise(string condition, LogType type) => logMessageReceived?.Invoke(condition, "", type);

        /// <summary>Android, the game's target, unless a test sets another.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        public static bool isMobilePlatform =>
            platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;

        /// <summary>Unity's default bundle identifier for a project of this name.</summary>
        public static string identifier => "com.DefaultCompany." + Assembly.GetEntryAssembly()?.GetName().Name;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color white => new Color(1, 1, 1);

        public static Color operator *(Color c, float f) => new Color(c.r * f, c.g * f, c.b * f, c.a * f);

        public static Color operator +(Color x, Color y) => new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x; this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion { }

    public class Transform : Component { }

    public static class Mathf
    {
        public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public struct LayerMask
    {
        int mask;

        public static implicit operator int(LayerMask layerMask) => layerMask.mask;

        public static implicit operator LayerMask(int mask) => new LayerMask { mask = mask };
    }

    public class Camera : Component
    {
        public int cullingMask = -1;

        /// <summary>
        /// Returns the first Camera on any active object, unlike Unity, which looks for an enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => (Camera)FindObjectOfType(typeof(Camera));
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Vector2 mainTextureOffset;

        public Material() { }

        public Material(Material source)
        {
            colors = new Dictionary<string, Color>(source.colors);
            mainTextureOffset = source.mainTextureOffset;
        }

        public void SetColor(string name, Color value) => colors[name] = value;

        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : default;
    }

    public class Renderer : Component
    {
        Material own;
        public Material sharedMaterial;

        /// <summary>This renderer's own copy of its shared material, made on first use.</summary>
        public Material material => own ??= new Material(sharedMaterial);
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color fogColor;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>A file of that name, any extension, in the Resources folder beside the program.</summary>
        public static T Load<T>(string path) where T : Object
        {
            var folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
            var file = System.IO.Directory.Exists(folder)
                ? System.IO.Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
            // Only text loads: for a T that TextAsset does not derive from, the cast gives null,
            // while Unity loads any asset type.
            return file == null ? null : new TextAsset(System.IO.File.ReadAllText(file)) as T;
        }

        /// <summary>
        /// Searches only GameObjects, so asking for a component type gives an empty array, unlike
        /// Unity, which returns components too.
        /// </summary>
        public static T[] FindObjectsOfTypeAll<T>() => GameObject.all.OfType<T>().ToArray();
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only and lost when the program ends, unlike Unity, which saves the values
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Writes public properties as well as fields, while Unity's JsonUtility writes only
        /// serializable fields.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        event UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value;

        /// <summary>Printed when set, where a device would draw it.</summary>
        public string text
        {
            get => value;
            set
            {
                this.value = value;
                Debug.Log($"[{gameObject.name}] {value}");
            }
        }
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>Loads at once: the objects not kept by DontDestroyOnLoad go (OnDestroy), then sceneLoaded builds the new scene.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            foreach (var go in GameObject.all.Where(go => !go.kept).ToList())
            {
                go.destroyed = true;
                GameObject.all.Remove(go);
                go.components.ForEach(c => Engine.Call(c, "OnDestroy"));
            }
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            return new AsyncOperation { isDone = true };
        }
    }
}
