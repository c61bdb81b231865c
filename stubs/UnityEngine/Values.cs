// Stand-in for the Unity engine: its value types, maths, time, input, application, saved preferences
// and log, with the members that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Mathf.Clamp01(t);
        }
    }

    public struct Vector2
    {
        public float x, y;
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }

        public static float Clamp01(float value)
        {
            return Math.Clamp(value, 0f, 1f);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    public enum RuntimePlatform
    {
        Android,
        OSXEditor,
        WindowsEditor
    }

    public static class Application
    {
        /// <summary>The one platform this game ships on.</summary>
        public static RuntimePlatform platform
        {
            // Always Android in this stub, where Unity reports the platform actually running, such
            // as WindowsEditor inside the editor.
            get { return RuntimePlatform.Android; }
        }

        /// <summary>With no build settings here, a level loaded by index has no name and one loaded by name has index -1.</summary>
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; } = string.Empty;

        public static void LoadLevel(int index)
        {
            Engine.Unload();
            loadedLevel = index;
            loadedLevelName = string.Empty;
        }

        public static void LoadLevel(string name)
        {
            Engine.Unload();
            loadedLevel = -1;
            loadedLevelName = name;
        }

        public static void OpenURL(string url)
        {
            // Only writes a log line, where Unity opens the URL.
            Debug.Log("Application.OpenURL " + url);
        }

        public static void Quit()
        {
            // Only writes a log line and play goes on, where a Unity player build closes.
            Debug.Log("Application.Quit");
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) ? (string)value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        /// <summary>
        /// Empty in this stub, where Unity writes the preferences to disk.
        /// </summary>
        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to standard output, where the tests read it, while Unity sends it to its own
            // log and console.
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }
    }
}
