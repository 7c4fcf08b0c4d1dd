// Stand-in for the Unity engine (UnityEngine): time, input, screen, log, application folders, player
// prefs and resources. Input and Screen are set by the host or a test, as a device would.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        public static float time { get; private set; }
        /// <summary>
        /// Unlike Unity, where deltaTime is multiplied by timeScale, this returns the engine's
        /// frame step whatever timeScale holds, the same value as unscaledDeltaTime.
        /// </summary>
        public static float deltaTime { get { return Engine.deltaTime; } }
        public static float unscaledTime { get { return time; } }
        public static float unscaledDeltaTime { get { return Engine.deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get { return Engine.frameCount; } }
        /// <summary>Game time plus the real time spent inside frames, so it never runs behind time.</summary>
        public static float realtimeSinceStartup { get { return Math.Max(time, (float)clock.Elapsed.TotalSeconds); } }
        internal static void Advance(float dt) { time += dt; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }

    /// <summary>Input as a device delivers it: the host or a test sets the mouse, buttons, keys and touches.</summary>
    public static class Input
    {
        static readonly HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static List<Touch> _touches = new List<Touch>();
        static int edgeFrame = -1;

        public static Vector3 mousePosition { get; set; }
        public static bool mousePresent { get; set; } = true;
        public static bool touchSupported { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static Touch[] touches { get { return _touches.ToArray(); } }
        public static int touchCount { get { return _touches.Count; } }
        public static Touch GetTouch(int index) { return _touches[index]; }
        public static void SetTouches(params Touch[] t) { _touches = new List<Touch>(t); }

        static void Edges() { if (edgeFrame != Engine.frameCount) { buttonsDown.Clear(); buttonsUp.Clear(); keysDown.Clear(); keysUp.Clear(); edgeFrame = Engine.frameCount; } }
        /// <summary>Presses or releases a mouse button; the Down/Up edge is seen for the rest of this frame.</summary>
        public static void SetMouseButton(int button, bool pressed)
        {
            Edges();
            if (pressed && buttons.Add(button)) buttonsDown.Add(button);
            if (!pressed && buttons.Remove(button)) buttonsUp.Add(button);
        }
        public static void SetKey(KeyCode key, bool pressed)
        {
            Edges();
            if (pressed && keys.Add(key)) keysDown.Add(key);
            if (!pressed && keys.Remove(key)) keysUp.Add(key);
        }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static bool GetMouseButton(int button) { return buttons.Contains(button); }
        public static bool GetMouseButtonDown(int button) { Edges(); return buttonsDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { Edges(); return buttonsUp.Contains(button); }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { Edges(); return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { Edges(); return keysUp.Contains(key); }
        /// <summary>
        /// An axis never set gives 0 here, where Unity throws an ArgumentException for an axis not
        /// set up in its input settings. Values come back exactly as set, with none of Unity's
        /// smoothing, so GetAxisRaw returns the same number.
        /// </summary>
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
        public static float GetAxisRaw(string name) { return GetAxis(name); }
        internal static void Reset()
        {
            buttons.Clear(); buttonsDown.Clear(); buttonsUp.Clear(); keys.Clear(); keysDown.Clear(); keysUp.Clear();
            axes.Clear(); _touches.Clear(); mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi { get; set; } = 96f;
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public interface ILogger { bool logEnabled { get; set; } }

    class Logger : ILogger { public bool logEnabled { get; set; } = true; }

    public static class Debug
    {
        public static readonly ILogger unityLogger = new Logger();
        public static ILogger logger { get { return unityLogger; } }
        /// <summary>Every log line also goes here (the host prints them; a test can listen).</summary>
        public static event Action<string, LogType> Logged;
        static void Write(object m, LogType t)
        {
            if (!unityLogger.logEnabled) return;
            string s = m == null ? "Null" : m.ToString();
            if (Logged != null) Logged(s, t);
            else (t == LogType.Log ? Console.Out : Console.Error).WriteLine(s);
        }
        public static void Log(object message) { Write(message, LogType.Log); }
        /// <summary>
        /// The context argument is ignored here; Unity uses it to highlight that object in the
        /// editor.
        /// </summary>
        public static void Log(object message, Object context) { Write(message, LogType.Log); }
        public static void LogFormat(string format, params object[] args) { Write(string.Format(format, args), LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogWarning(object message, Object context) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        public static void LogError(object message, Object context) { Write(message, LogType.Error); }
        public static void LogErrorFormat(string format, params object[] args) { Write(string.Format(format, args), LogType.Error); }
        public static void LogException(Exception exception) { Write(exception, LogType.Exception); }
        public static void Assert(bool condition, object message = null) { if (!condition) Write(message ?? "Assertion failed", LogType.Assert); }
        /// <summary>
        /// Draws nothing in this stub; in Unity the line appears in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f) { }
    }

    /// <summary>Immediate-mode GUI (y grows downward): labels are kept by position, a button is clicked by a mouse press inside it.</summary>
    public static class GUI
    {
        public static readonly Dictionary<Rect, string> labels = new Dictionary<Rect, string>();
        public static void Label(Rect position, string text) { labels[position] = text; }
        public static bool Button(Rect position, string text)
        {
            Vector3 m = Input.mousePosition;
            // This stub reports a click on the frame the left button goes down, while Unity's
            // GUI.Button returns true when the button is released over it.
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        static string root = Directory.GetCurrentDirectory();
        /// <summary>The host sets these; by default they are folders under the working directory.</summary>
        public static string dataPath { get; set; } = Path.Combine(root, "Data");
        public static string persistentDataPath { get; set; } = Path.Combine(root, "PersistentData");
        public static string streamingAssetsPath { get; set; } = Path.Combine(root, "StreamingAssets");
        public static string temporaryCachePath { get; set; } = Path.Combine(Path.GetTempPath(), "GameCache");
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        /// <summary>
        /// Always true here, whereas Unity gives false in edit mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static string version { get; set; } = "1.0.0";
        public static string productName { get; set; } = "Game";
        public static string identifier { get; set; } = "com.game";
        public static bool quitRequested { get; private set; }
        /// <summary>
        /// Only sets quitRequested; Unity shuts the player down, and ignores Quit in the editor.
        /// </summary>
        public static void Quit() { quitRequested = true; }
        /// <summary>
        /// Logs the address instead of opening it in a browser as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    /// <summary>Player prefs in memory, as the engine keeps them between sessions (not written to disk here).</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { }
    }

    public class TextAsset : Object
    {
        readonly byte[] _bytes;
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(System.Text.Encoding.UTF8.GetBytes(text)) { }
        internal TextAsset(byte[] bytes) { _bytes = bytes; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(_bytes); } }
        public byte[] bytes { get { return _bytes; } }
        public override string ToString() { return text; }
    }

    /// <summary>Resources.Load reads from a resources folder on disk (the host sets <see cref="folder"/>).</summary>
    public static class Resources
    {
        public static string folder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "Resources");

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            string dir = Path.GetDirectoryName(Path.Combine(folder, path));
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
            {
                // Only text assets load here: for any type a TextAsset cannot satisfy this gives
                // null, while Unity also loads textures, prefabs and other assets by path. The
                // first file of any extension with the requested name is the one read.
                if (type.IsAssignableFrom(typeof(TextAsset)))
                {
                    TextAsset t = new TextAsset(File.ReadAllBytes(f));
                    t.name = Path.GetFileNameWithoutExtension(f);
                    return t;
                }
            }
            return null;
        }
        public static void UnloadUnusedAssets() { }
        public static void UnloadAsset(Object o) { }
    }
}
