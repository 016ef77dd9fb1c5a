// Stand-in for the Unity engine API: Time, Input, Screen, Application, Debug, Random, PlayerPrefs, scenes, attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            frameCount++; deltaTime = dt * timeScale; time += deltaTime;
        }
        internal static void Reset() { timeScale = 1; deltaTime = time = 0; frameCount = 0; }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
    }

    public enum KeyCode { Return = 13, KeypadEnter = 271 }

    public enum EventType { MouseDown = 0, KeyDown = 4, KeyUp = 5, Layout = 8 }

    /// <summary>The GUI event being processed; tests may set Event.current.</summary>
    public class Event
    {
        public static Event current { get; set; } = new Event { type = EventType.Layout };
        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }
        public KeyCode keyCode { get; set; }
        public char character { get; set; }
        public bool isKey => type == EventType.KeyDown || type == EventType.KeyUp;
    }

    /// <summary>Input fed by EngineHost.Tap: press on one frame, release on the next unless another tap waits.</summary>
    public static class Input
    {
        internal static readonly Queue<Vector2> taps = new Queue<Vector2>();
        static bool down, held, up;
        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Only button 0 is ever reported, and only for presses fed from queued taps. Every other
        /// button always gives false, unlike Unity, which reads the real mouse.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static int touchCount => held || up ? 1 : 0;
        public static Touch[] touches => touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) };
        public static Touch GetTouch(int i) => new Touch { fingerId = 0, position = mousePosition };
        internal static void NextFrame()
        {
            // A queued tap presses on the very next frame, so `tap n` gives n presses in n frames.
            if (taps.Count > 0) { mousePosition = taps.Dequeue(); down = held = true; up = false; }
            else if (held) { held = down = false; up = true; }
            else up = false;
        }
        internal static void Reset() { taps.Clear(); down = held = up = false; mousePosition = Vector3.zero; }
    }

    public static class Screen
    {
        /// <summary>
        /// The size starts at a fixed 1080 by 1920 and changes only through SetResolution, unlike
        /// Unity, which reports the real display or window size.
        /// </summary>
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static int sleepTimeout;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Application
    {
        /// <summary>Asks the host to end; the host then calls EngineHost.Quit().</summary>
        public static void Quit() => EngineHost.QuitRequested = true;
        /// <summary>
        /// The address is logged and recorded in EngineHost.OpenedUrls, but nothing is opened,
        /// unlike Unity, which hands it to the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); EngineHost.OpenedUrls.Add(url); }
    }

    public static class Debug
    {
        static void Write(string prefix, object message)
        {
            var line = prefix + " " + (message ?? "Null");
            Console.Error.WriteLine(line);
            EngineHost.Log(line);
        }
        public static void Log(object message) => Write("[log]", message);
        public static void LogWarning(object message) => Write("[warn]", message);
        public static void LogError(object message) => Write("[error]", message);
        public static void LogException(Exception e) => Write("[error]", e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
    }

    public static class Random
    {
        static System.Random rng = new System.Random(int.TryParse(Environment.GetEnvironmentVariable("KICK_SEED"), out int s) ? s : Environment.TickCount);
        public static void InitState(int seed) => rng = new System.Random(seed);
        /// <summary>An int in [min, max) (min if max &lt;= min).</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        /// <summary>A float in [min, max], both ends included.</summary>
        public static float Range(float min, float max) => min + (max - min) * value;
        public static float value => (float)(rng.Next(0, (1 << 24) + 1) / (double)(1 << 24));
        public static Vector3 insideUnitSphere { get { Vector3 v; do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1); return v; } }
    }

    /// <summary>Values kept as "i:", "f:" or "s:" strings in a JSON file (EngineHost.PrefsPath).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;
        static readonly JsonSerializerOptions json = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        static Dictionary<string, string> Data
        {
            get
            {
                if (data != null) return data;
                var path = EngineHost.PrefsPath;
                try { data = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : null; }
                catch (Exception e) { Debug.LogError("PlayerPrefs file unreadable: " + e.Message); }
                return data ??= new Dictionary<string, string>();
            }
        }
        internal static void Unload() => data = null;
        static string Raw(string key, char kind) => Data.TryGetValue(key, out var v) && v.Length >= 2 && v[0] == kind ? v.Substring(2) : null;
        public static int GetInt(string key, int def = 0) => int.TryParse(Raw(key, 'i'), out int v) ? v : def;
        public static float GetFloat(string key, float def = 0f) => float.TryParse(Raw(key, 'f'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float v) ? v : def;
        public static string GetString(string key, string def = "") => Raw(key, 's') ?? def;
        public static void SetInt(string key, int value) => Data[key] = "i:" + value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Data[key] = "f:" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => Data[key] = "s:" + (value ?? "");
        public static void DeleteAll() => Data.Clear();
        public static void Save()
        {
            if (data == null) return;
            try
            {
                var full = Path.GetFullPath(EngineHost.PrefsPath);
                Directory.CreateDirectory(Path.GetDirectoryName(full));
                File.WriteAllText(full, JsonSerializer.Serialize(data, json));
            }
            catch (Exception e) { Debug.LogError("PlayerPrefs not saved: " + e.Message); }
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        /// <summary>
        /// Only the one-type constructor exists here, so m_Type1 and m_Type2 always stay null.
        /// Unity also offers constructors taking two or three types.
        /// </summary>
        public RequireComponent(Type t0) { m_Type0 = t0; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string active;
        /// <summary>At the end of the frame: destroys every root not kept, then EngineHost.SceneBuilder(name).</summary>
        public static void LoadScene(string sceneName) => World.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = active ?? "" };
    }
}
