// Stand-in for the Unity engine (UnityEngine): objects, components and the engine services that the
// game's scripts call, with only those members. Written from the scripts' calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, where Destroy also removes a single component or asset, this stub only acts on
    /// GameObjects: any other Object passed in is left as it is. The GameObject is also marked and
    /// unparented at once, not at the end of the frame.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Destroys a GameObject with its children at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.destroyed = true;
                go.transform.SetParent(null);
                foreach (Transform child in go.transform)
                    Destroy(child.gameObject);
            }
        }

        /// <summary>Copies an object, its components and its children under a new parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            // Unity names a copy after the original with "(Clone)" added; here the copy keeps the
            // original's name unchanged.
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                // The shallow MemberwiseClone leaves every reference field pointing where the
                // original's did. Unity instead repoints references to objects inside the copied
                // hierarchy at their copies.
                var clone = (Component)((Object)component).MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                copy.components.Add(clone);
            }
            copy.transform.SetParent(parent);
            foreach (Transform child in original.transform)
                Instantiate(child.gameObject, copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed &&
            (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the method on every script of this active object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
                return;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool awoken, started;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the method once after that much engine time, unless the object is destroyed.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((Time.time + time, Engine.sequence++, this, methodName));
        }
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Quaternion rotation = Quaternion.identity;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public void SetAsLastSibling()
        {
            if (parent == null)
                return;
            parent.children.Remove(this);
            parent.children.Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public struct Vector2
    {
        public float x, y;
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
        public static Color green => new Color(0, 1, 0);

        /// <summary>
        /// Unity's Color.ToString gives an "RGBA(r, g, b, a)" text of floats. This stub gives
        /// "#RRGGBB" hex instead and drops alpha, so 0.1, 0.3, 0.6 becomes #194C99. The screen
        /// tests compare against that form.
        /// </summary>
        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", (int)(r * 255), (int)(g * 255), (int)(b * 255));
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Mathf
    {
        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>0 to 1, both included.</summary>
        public static float value => (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1));

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        /// <summary>Keys pressed this frame; the end of each frame clears it.</summary>
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        /// <summary>Stand-in only: the start presses and releases keys.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down && held.Add(key))
                pressed.Add(key);
            else if (!down)
                held.Remove(key);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitting?.Invoke();
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Unity sends logs to its console and player log; here they go to standard error,
            // which the tests capture by swapping Console.Error.
            Console.Error.WriteLine(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Log("Warning: " + message);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            LogWarning(string.Format(format, args));
        }

        public static void LogError(object message)
        {
            Log("Error: " + message);
        }
    }

    /// <summary>
    /// Keys are kept in the file that PLAYERPREFS_FILE names (PlayerPrefs.txt in the working folder
    /// when unset), written at each change, so they outlast the program.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string loaded;
        private static Dictionary<string, string> keys;

        private static Dictionary<string, string> Keys
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
                if (path != loaded)
                {
                    loaded = path;
                    keys = File.Exists(path)
                        ? File.ReadAllLines(path).Select(x => x.Split('\t', 2)).ToDictionary(x => x[0], x => x[1])
                        : new Dictionary<string, string>();
                }
                return keys;
            }
        }

        private static void Write()
        {
            File.WriteAllLines(loaded, keys.Select(x => x.Key + "\t" + x.Value));
        }

        public static bool HasKey(string key)
        {
            return Keys.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // Unity's GetInt gives the default for a value that is not an int; here int.Parse
            // throws on such a stored text.
            return Keys.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Keys.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Keys[key] = value;
            Write();
        }

        public static void DeleteKey(string key)
        {
            if (Keys.Remove(key))
                Write();
        }
    }

    /// <summary>Loads the files of Resources/path beside the program, each named by its file name.</summary>
    public static class Resources
    {
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            // Unity loads only the assets of type T; this stub makes an empty T for every file in
            // the folder, sorted by path and carrying just the name.
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            return Directory.GetFiles(folder).OrderBy(x => x)
                .Select(x => new T { name = Path.GetFileNameWithoutExtension(x) }).ToArray();
        }
    }

    public class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>Writes the clip played to the log.</summary>
        public void Play()
        {
            Debug.Log("AudioSource.Play: " + clip.name);
        }
    }
}
