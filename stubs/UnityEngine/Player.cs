// Stand-in for the rest of UnityEngine that the scripts call: time, random numbers, input, screen, cameras,
// animator events, audio, PlayerPrefs in a text file, the application, the Android bridge, scenes and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>A fixed frame of 1/60 s, the fixed step too.</summary>
        public static float deltaTime
        {
            // This is a fixed 1/60 here whatever timeScale is, where Unity scales deltaTime by
            // timeScale and gives 0 when it is 0.
            get { return 1f / 60f; }
        }

        public static float realtimeSinceStartup { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random();

        /// <summary>A whole number from min up to, and not including, max.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }
    }

    public enum KeyCode
    {
        Space = 32,
        A = 97
    }

    public static class Input
    {
        internal static bool held;
        internal static bool pressed;
        internal static bool released;
        internal static KeyCode? key;

        public static Vector3 mousePosition { get; internal set; }

        public static int touchCount
        {
            get { return 0; }
        }

        public static bool GetMouseButton(int button)
        {
            // Only the left button is tracked; Unity also reports buttons 1 and 2.
            return button == 0 && held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && pressed;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && released;
        }

        public static bool GetKeyDown(KeyCode code)
        {
            // Only one key per frame can be down here, where Unity reports every key pressed that
            // frame.
            return key == code;
        }

        internal static void EndFrame()
        {
            pressed = false;
            released = false;
            key = null;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;

        /// <summary>
        /// The size changes at once, and fullscreen and refresh rate are ignored; Unity applies a
        /// new resolution at the end of the frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class QualitySettings
    {
        public static float shadowDistance { get; set; }
    }

    /// <summary>Pinhole or orthographic maths on the screen size; nothing renders.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public bool orthographic;
        public float orthographicSize = 5;
        public int cullingMask = -1;

        /// <summary>The active, enabled cameras, in the order they were made.</summary>
        public static Camera[] allCameras
        {
            get { return Engine.components.OfType<Camera>().Where(c => c.enabled && !c.gameObject.destroyed && c.gameObject.activeInHierarchy).ToArray(); }
        }

        float PixelsPerUnit(float depth)
        {
            float half = Screen.height / 2f;
            return orthographic ? half / orthographicSize : half / (depth * (float)Math.Tan(fieldOfView * Math.PI / 360));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float k = PixelsPerUnit(local.z);
            return new Vector3(Screen.width / 2f + local.x * k, Screen.height / 2f + local.y * k, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float k = PixelsPerUnit(position.z);
            Vector3 local = new Vector3((position.x - Screen.width / 2f) / k, (position.y - Screen.height / 2f) / k, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    /// <summary>In place of animation clips, the events the scene gives it: a trigger sends a message after some seconds.</summary>
    public class Animator : Behaviour
    {
        [SerializeField]
        List<(string trigger, float seconds, string message)> events = new List<(string, float, string)>();
        readonly List<(float left, string message)> pending = new List<(float, string)>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void AddEvent(string trigger, float seconds, string message)
        {
            events.Add((trigger, seconds, message));
        }

        public void SetBool(string name, bool value)
        {
            // The value is only stored and nothing here reads it, where Unity's Animator feeds it
            // to its state transitions.
            bools[name] = value;
        }

        public void SetTrigger(string name)
        {
            foreach (var e in events.Where(e => e.trigger == name))
            {
                pending.Add((e.seconds, e.message));
            }
        }

        /// <summary>Counts down only while enabled and active.</summary>
        internal void Tick()
        {
            if (!enabled || gameObject.destroyed || !gameObject.activeInHierarchy)
            {
                return;
            }
            for (int i = 0; i < pending.Count; i++)
            {
                pending[i] = (pending[i].left - Time.deltaTime, pending[i].message);
            }
            foreach (var due in pending.Where(p => p.left <= 1e-5f).ToList())
            {
                pending.Remove(due);
                gameObject.SendMessage(due.message);
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public int plays;

        public void Play()
        {
            plays++;
        }
    }

    /// <summary>Kept in one text file, a line a key: "int" or "string", the key and the value, tab-separated.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        internal static void Open(string file)
        {
            path = file;
            values.Clear();
            if (!File.Exists(file))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 3)
                {
                    values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : (object)parts[2];
                }
            }
        }

        static void Save()
        {
            // The file is rewritten on every set or delete, where Unity writes prefs on Save or
            // when the player quits.
            File.WriteAllLines(path, values.Select(v => (v.Value is int ? "int" : "string") + "\t" + v.Key + "\t" + v.Value));
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
            Save();
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public static class Application
    {
        /// <summary>A desktop player: the scripts take their desktop branches.</summary>
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static void Quit()
        {
            // This only raises the host's flag, where Unity closes the player.
            Host.QuitRequested = true;
        }
    }

    /// <summary>No Android runtime is here, and this platform never reaches these.</summary>
    public class AndroidJavaObject
    {
        public void CallStatic(string methodName, params object[] args)
        {
            throw new NotSupportedException("no Android runtime");
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            throw new NotSupportedException("no Android runtime");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            throw new NotSupportedException("no Android runtime");
        }

        public T GetStatic<T>(string fieldName)
        {
            throw new NotSupportedException("no Android runtime");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to standard output with a prefix, not to Unity's log.
            Console.WriteLine("log: " + message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame: every object not kept is destroyed, then the scene is built.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>The scripts import this namespace and use nothing from it.</summary>
    internal class Placeholder
    {
    }
}
