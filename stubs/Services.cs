// Stand-in for the Unity engine's services: time, input, scenes, saved preferences, the log, and
// components that only hold state (audio, animation, rendering, bodies). What a player would hear
// or see move is printed as a line, since nothing is drawn or played.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, which opens the URL through the system, this stub only logs it, so the URL can
    /// be read in captured console output.
    /// </summary>
    public static class Time
    {
        /// <summary>A frame is 1/60 s; deltaTime and time are scaled by timeScale.</summary>
        public static float deltaTime, time, realtimeSinceStartup, timeScale = 1;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Set by the host for one frame.</summary>
    public static class Input
    {
        public static List<KeyCode> keys = new List<KeyCode>();
        public static Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        internal static string pending;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) { pending = name; }

        public static void OpenURL(string url) { Debug.Log("[url] " + url + " (not opened)"); }
    }

    /// <summary>Kept in PlayerPrefs.txt in the working directory, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    foreach (string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0])
                    {
                        int split = line.IndexOf('=');
                        if (split > 0) values[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                }
                return values;
            }
        }

        public static string GetString(string key) { return Values.TryGetValue(key, out string value) ? value : ""; }

        public static int GetInt(string key)
        {
            int.TryParse(GetString(key), out int value);
            return value;
        }

        public static float GetFloat(string key)
        {
            float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
            return value;
        }

        /// <summary>
        /// Each call rewrites the whole file at once, while Unity keeps changes in memory until
        /// Save or quit; only integers can be set here.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(FileName);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class AudioClip : Object { }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public AudioRolloffMode rolloffMode;

        public void Play() { Debug.Log("[sound] " + gameObject.name + " plays"); }

        public void Stop() { Debug.Log("[sound] " + gameObject.name + " stops"); }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> parameters = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
            Debug.Log("[animation] " + gameObject.name + " " + name + " = " + value);
        }

        /// <summary>
        /// Bools share the integer table here, so GetInteger reads back 1 or 0 after SetBool; Unity
        /// keeps bool and integer parameters as separate types.
        /// </summary>
        public void SetBool(string name, bool value) { SetInteger(name, value ? 1 : 0); }

        public int GetInteger(string name) { return parameters.TryGetValue(name, out int value) ? value : 0; }
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    /// <summary>Holds its settings; it simulates nothing.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity;
        public float drag;

        /// <summary>
        /// An empty body: Unity pushes the body away from the point, but here nothing moves.
        /// </summary>
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier) { }
    }

    /// <summary>A sphere of this radius around its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision { }
}
