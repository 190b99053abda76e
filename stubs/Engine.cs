// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.SceneManagement): only the members
// that the games call, and the frame loop that the host drives. Nothing is drawn, moved or heard: objects
// keep their state, game time goes on in fixed steps, and coroutines run frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            FrameLoop.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The object's own component first, then its children's, depth first.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                found = found ?? child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        internal IEnumerable<Component> Components { get { return components; } }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FrameLoop.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 angles;

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent.children.Add(this);
        }

        /// <summary>
        /// Read back as Unity does: each angle brought into 0..360.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); }
            set { angles = value; }
        }

        static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0f ? angle + 360f : angle;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the routine at once up to its first yield; the frame loop goes on with it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            FrameLoop.Run(routine);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public enum FontStyle { Normal, Bold }

    public class Sprite
    {
        public string name;
    }

    public class Animation : Behaviour
    {
        /// <summary>The name of the clip played last; nothing moves.</summary>
        public string clipPlayed;

        public void Play(string animation)
        {
            clipPlayed = animation;
        }
    }

    /// <summary>
    /// Stands in for the speaker: a sound that plays writes its object's name to the console.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            Console.WriteLine("(sound: " + gameObject.name + ")");
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AnimationCurve
    {
        float timeStart, valueStart, timeEnd, valueEnd;

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };
        }

        public float Evaluate(float time)
        {
            float s = Math.Clamp((time - timeStart) / (timeEnd - timeStart), 0f, 1f);
            return valueStart + (valueEnd - valueStart) * s * s * (3f - 2f * s);
        }
    }

    /// <summary>
    /// Keeps the keys for the run; nothing is written to disk.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> keys = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue)
        {
            return keys.TryGetValue(key, out object value) && value is int stored ? stored : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            return keys.TryGetValue(key, out object value) && value is string stored ? stored : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            keys[key] = value;
        }

        public static void SetString(string key, string value)
        {
            keys[key] = value;
        }

        public static void DeleteAll()
        {
            keys.Clear();
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>The upper bound is excluded, as in Unity.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }
    }

    /// <summary>
    /// No art ships: a load gives a blank sprite named after the last part of the path.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Sprite, new()
        {
            return new T { name = path.Substring(path.LastIndexOf('/') + 1) };
        }
    }

    public static class Time
    {
        internal const float frameStep = 0.02f;

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime { get { return frameStep * timeScale; } }

        public static float unscaledDeltaTime { get { return frameStep; } }

        internal static float time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public enum SystemLanguage { Danish, English, Faroese, Finnish, German, Norwegian, Swedish, Unknown }

    public static class Application
    {
        /// <summary>From the machine's current UI culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "da": return SystemLanguage.Danish;
                    case "en": return SystemLanguage.English;
                    case "fo": return SystemLanguage.Faroese;
                    case "fi": return SystemLanguage.Finnish;
                    case "de": return SystemLanguage.German;
                    case "nb": case "nn": case "no": return SystemLanguage.Norwegian;
                    case "sv": return SystemLanguage.Swedish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static void Quit()
        {
            FrameLoop.QuitRequested = true;
        }

        /// <summary>No store is opened: the address is written to the console.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("(open " + url + ")");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// The engine's frame, which the host runs: Start once, then Update, for every script whose
    /// object is active, then each coroutine whose wait is over goes on, whether or not its
    /// object is still active.
    /// </summary>
    public static class FrameLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static int frame;

        /// <summary>The scene that a script asked for; the host builds it after the frame.</summary>
        public static string SceneRequested;
        public static bool QuitRequested;

        /// <summary>Whether a coroutine still waits to go on.</summary>
        public static bool Waiting { get { return routines.Count > 0; } }

        class Routine
        {
            public IEnumerator body;
            public int frame;
            public float until;
        }

        internal static void Run(IEnumerator body)
        {
            Routine routine = new Routine { body = body };
            if (Advance(routine))
                routines.Add(routine);
        }

        static bool Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
                return false;
            routine.frame = frame;
            routine.until = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            return true;
        }

        public static void Step()
        {
            frame++;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
            {
                if (!o.activeInHierarchy)
                    continue;
                foreach (Component component in o.Components)
                {
                    if (component is MonoBehaviour script && script.enabled)
                        scripts.Add(script);
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
                Call(script, "Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.frame < frame && Time.time >= routine.until && !Advance(routine))
                    routines.Remove(routine);
            }
        }

        static void Call(MonoBehaviour script, string message)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, null);
        }

        /// <summary>Drops the objects and coroutines of the scene, before the host builds the next.</summary>
        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            SceneRequested = null;
            QuitRequested = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>As in Unity, the scene is loaded at the end of the frame: the host builds it.</summary>
        public static void LoadScene(string sceneName)
        {
            FrameLoop.SceneRequested = sceneName;
        }
    }
}
