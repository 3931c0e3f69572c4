// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts
// call, and in Engine the least of the player loop that the example host needs to run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static void Destroy(Object o)
        {
            // Destruction takes effect at once, so the object is gone from the very next line;
            // Unity delays it until after the current update loop.
            o.destroyed = true;
            if (o is GameObject go)
            {
                Engine.objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
        }

        /// <summary>
        /// Only a GameObject is accepted here, so a component fails the cast, while Unity keeps the
        /// component's whole object.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            ((GameObject)o).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.clock + time));
        }

        /// <summary>
        /// Yielded values are never read, so WaitForSeconds or any other yield resumes on the next
        /// frame, unlike Unity, which waits as each one asks.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Engine.routines.Add((this, routine));
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            // Activating only runs Awake on behaviours not yet awoken; Unity also calls OnEnable,
            // and OnDisable on deactivating.
            activeSelf = value;
            if (value)
            {
                components.ForEach(Wake);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
            {
                Wake(component);
            }
            return component;
        }

        static void Wake(Component component)
        {
            if (component is MonoBehaviour behaviour && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Engine.Send(behaviour, "Awake", null);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            // Matches whole names only; Unity's Find also takes a slash-separated path through the
            // hierarchy.
            return Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component handles is dropped silently, where Unity by default logs
            // a no-receiver error.
            components.ToList().ForEach(c => Engine.Send(c, methodName, value));
        }
    }

    /// <summary>
    /// The player loop: the host calls Frame for each frame. Within a frame: the Android side's
    /// messages, due Invokes, a scene load, Start, FixedUpdate, Update, then coroutines.
    /// </summary>
    public static class Engine
    {
        public const float step = 1f / 64;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static Queue<Action> messages = new Queue<Action>();
        internal static double clock;

        /// <summary>A new start of the player: no objects, and PlayerPrefs as last saved.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Object.Destroy);
            invokes.Clear();
            routines.Clear();
            messages.Clear();
            SceneManager.pending = null;
            Time.timeScale = 1;
            PlayerPrefs.Load();
        }

        public static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            while (messages.Count > 0)
            {
                messages.Dequeue()();
            }
            foreach (var invoke in invokes.Where(i => i.due <= clock).ToList())
            {
                invokes.Remove(invoke);
                Send(invoke.owner, invoke.method, null);
            }
            SceneManager.Activate();
            var behaviours = objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start", null);
            }
            behaviours.ForEach(b => Send(b, "FixedUpdate", null));
            behaviours.ForEach(b => Send(b, "Update", null));
            routines.RemoveAll(r => r.owner == null || !r.routine.MoveNext());
            Input.keys.Clear();
            clock += Time.deltaTime;
        }

        /// <summary>Calls the method of that name, private ones too, converting the argument.</summary>
        internal static void Send(Component target, string methodName, object value)
        {
            var method = target == null || !target.gameObject.activeSelf ? null
                : target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            var parameters = method.GetParameters();
            object[] args = null;
            if (parameters.Length > 0)
            {
                var type = parameters[0].ParameterType;
                args = new[] { value == null ? parameters[0].DefaultValue : type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type) };
            }
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        X,
        M,
        L,
        Alpha1,
        Alpha2
    }

    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>The player presses a key: it is down during the next frame.</summary>
        public static void Press(KeyCode key)
        {
            keys.Add(key);
        }

        /// <summary>
        /// A press lasts one frame and GetKey answers the same as GetKeyDown, unlike Unity, where
        /// GetKey stays true while the key is held.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Values in memory; Save writes them to a file beside the build that the next start reads.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out var value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));
        }

        internal static void Load()
        {
            values.Clear();
            foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
            {
                var parts = line.Split('\t', 3);
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
            }
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public static class Resources
    {
        /// <summary>An object named after the path when its image ships in Resources beside the build.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = path } : null;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Animator : Component
    {
    }

    public class Collider : Component
    {
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress = 0.9f;
        public bool isDone;
        public bool allowSceneActivation;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
