// Stand-in for Unity's runtime services (Time, PlayerPrefs in memory, Debug, Application,
// GUILayout) and for its physics, rendering and audio components as plain state the host can
// read. Only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Scaled seconds since the start.</summary>
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Write(message, LogType.Log);
        public static void LogError(object message) => Write(message, LogType.Error);

        internal static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            System.Console.WriteLine(text);
            Application.Raise(text, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Raise(string text, LogType type) => logMessageReceived?.Invoke(text, "", type);

        /// <summary>There is no browser here: the address is logged.</summary>
        public static void OpenURL(string url) => Debug.Log(url);
    }

    /// <summary>What OnGUI draws is collected as text; the button whose text the host presses
    /// returns true.</summary>
    public static class GUILayout
    {
        internal static List<string> drawn = new List<string>();
        internal static string press;

        public static void Label(string text) => drawn.Add(text);

        public static bool Button(string text)
        {
            drawn.Add(text);
            return text == press;
        }

        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer { }

    public class Sprite : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
    }

    /// <summary>Plays while enabled on an active object once played, or from the moment it is
    /// enabled when playOnAwake is set.</summary>
    public class AudioSource : Behaviour
    {
        bool playing;
        public float volume { get; set; } = 1;
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying => playing && isActiveAndEnabled;

        public void Play()
        {
            if (isActiveAndEnabled) playing = true;
        }

        internal override void Enabled() => playing |= playOnAwake;
        internal override void Disabled() => playing = false;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }
}
