// Engine stand-in: UnityEngine's runtime services (Time, Debug, PlayerPrefs, Resources, Application, Screen,
// Input, yield instructions, attributes).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float s)
        {
            seconds = s;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Time
    {
        public static float deltaTime => Player.deltaTime;
        public static float time => (float)Player.time;
        public static float timeScale { get => Player.timeScale; set => Player.timeScale = Math.Max(0, value); }
        public static float unscaledDeltaTime => Player.FrameTime;
        public static float unscaledTime => (float)Player.unscaledTime;
        public static float realtimeSinceStartup => (float)Player.unscaledTime;
    }

    public static class Debug
    {
        public static void Log(object m) => Player.Log?.WriteLine(m);
        public static void LogWarning(object m) => Player.Log?.WriteLine("warning: " + m);

        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 s, Vector3 d, Color c)
        {
        }
    }

    // Strings kept as JSON in PlayerPrefs.json under persistentDataPath, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Prefs()
        {
            if (prefs == null && File.Exists(FilePath)) prefs = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath));
            return prefs ??= new Dictionary<string, string>();
        }

        internal static void Forget() => prefs = null;

        /// <summary>
        /// Every SetString writes the whole JSON file at once; Unity writes its prefs to disk only
        /// on Save or when the application quits.
        /// </summary>
        public static void SetString(string k, string v)
        {
            Prefs()[k] = v;
            Save();
        }

        public static string GetString(string k) => GetString(k, "");
        public static string GetString(string k, string d) => Prefs().TryGetValue(k, out var v) ? v : d;

        public static void Save() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs()));
    }

    public static class Resources
    {
        // No assets here: a blank placeholder prefab named by the path's last part, the same one for a path.
        public static Object Load(string path) => Player.LoadPrefab(path);
    }

    public enum RuntimePlatform
    {
        Android = 11
    }

    public static class Application
    {
        public static void LoadLevel(string n) => Player.RequestLoad(n);
        public static AsyncOperation LoadLevelAsync(string n) => Player.RequestLoadAsync(n);
        public static string loadedLevelName => Player.scene;
        public static int loadedLevel => Array.IndexOf(Player.sceneOrder, Player.scene);

        // The folder named by GAME_DATA_PATH, else ./data; made when missing.
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                p = Path.GetFullPath(string.IsNullOrEmpty(p) ? "data" : p);
                Directory.CreateDirectory(p);
                return p;
            }
        }

        /// <summary>
        /// Always Android in this stub, unlike Unity, which reports the platform the player
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Only records and prints the URL, while Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string u)
        {
            Player.OpenedUrls.Add(u);
            Console.WriteLine("open URL: " + u);
        }

        /// <summary>
        /// Only raises Player.QuitRequested; Unity shuts the player down, and Player.Run stops
        /// stepping once the flag is set.
        /// </summary>
        public static void Quit()
        {
            Player.QuitRequested = true;
        }
    }

    public enum ScreenOrientation
    {
        AutoRotation = 5
    }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended
    }

    public struct Touch
    {
        internal Touch(Vector2 p, TouchPhase ph)
        {
            position = p;
            phase = ph;
        }

        public Vector2 position { get; }
        public TouchPhase phase { get; }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    // Driven by the host through Player.Tap/Press/Release/Key.
    public static class Input
    {
        static readonly List<(GameObject owner, Touch t)> held = new List<(GameObject, Touch)>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly List<KeyCode> queued = new List<KeyCode>();
        static Vector3 mouse;
        static bool mouseDown;

        public static Touch[] touches => held.ConvertAll(h => h.t).ToArray();
        public static int touchCount => held.Count;
        public static Touch GetTouch(int i) => held[i].t;
        public static Vector3 mousePosition => mouse;

        public static bool GetMouseButtonDown(int b) => b == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetKeyUp(KeyCode k) => up.Contains(k);

        internal static void BeginFrame()
        {
            up.Clear();
            up.UnionWith(down);
            down.Clear();
            down.UnionWith(queued);
            queued.Clear();
            mouseDown = false;
            held.RemoveAll(h => h.owner == null || h.t.phase == TouchPhase.Ended);
            for (int i = 0; i < held.Count; i++)
                if (held[i].t.phase == TouchPhase.Began || held[i].t.phase == TouchPhase.Moved) held[i] = (held[i].owner, new Touch(held[i].t.position, TouchPhase.Stationary));
        }

        // kind 0 tap (a touch for this frame only), 1 press (held until released), 2 release.
        internal static void Pointer(GameObject g, Vector3 at, int kind)
        {
            mouse = at;
            if (kind == 2)
            {
                int i = held.FindIndex(h => ReferenceEquals(h.owner, g));
                if (i >= 0) held[i] = (g, new Touch(at, TouchPhase.Ended));
                return;
            }
            mouseDown = true;
            held.Add((kind == 0 ? null : g, new Touch(at, TouchPhase.Began)));
        }

        // The touch held on the object moves by a screen delta in this frame.
        internal static void Move(GameObject g, Vector2 delta)
        {
            int i = held.FindIndex(h => ReferenceEquals(h.owner, g));
            if (i < 0) return;
            mouse = held[i].t.position + delta;
            held[i] = (g, new Touch(mouse, TouchPhase.Moved));
        }

        internal static void Clear()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            queued.Clear();
            mouse = Vector3.zero;
            mouseDown = false;
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed string here, unlike Unity, which reports the device's operating system.
        /// </summary>
        public static string operatingSystem => "Android OS 4.4.2 / API-19 (stand-in)";
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type t)
        {
            type = t;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class PropertyAttribute : Attribute
    {
    }

    public sealed class RangeAttribute : PropertyAttribute
    {
        /// <summary>
        /// The arguments are dropped here, while Unity keeps them in the attribute's min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    public sealed class SpaceAttribute : PropertyAttribute
    {
        public SpaceAttribute(float h)
        {
        }
    }
}

namespace UnityEngine.UI
{
    // The scripts import this namespace but use none of its types (the game has its own Button).
    internal static class NamespaceMarker
    {
    }
}
