// Stand-in for UnityEngine.Time, Input, KeyCode, PlayerPrefs and Debug: a fixed frame time, input fed by the runner,
// PlayerPrefs kept in memory and saved to the file named by PLAYERPREFS_PATH (default PlayerPrefs.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float frameTime = 1f / 60f;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => frameTime * timeScale;
        /// <summary>
        /// Read-only and equal to the frame time (1/60 s by default), whereas Unity's
        /// fixedDeltaTime can be set and defaults to 0.02 s.
        /// </summary>
        public static float fixedDeltaTime => frameTime;
        static double elapsed;
        public static float time => (float)elapsed;
        internal static void Advance() => elapsed += deltaTime;
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, KeypadEnter, UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, LeftControl,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), tapped = new HashSet<KeyCode>();
        static readonly HashSet<int> mouseDown = new HashSet<int>(), mouseHeld = new HashSet<int>(), mouseUp = new HashSet<int>(), clicked = new HashSet<int>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; set; }

        /// <summary>The runner's `key K`: down and held in the next frame, up in the one after.</summary>
        public static void Tap(KeyCode k) { down.Add(k); held.Add(k); tapped.Add(k); }
        public static void Hold(KeyCode k) { down.Add(k); held.Add(k); }
        public static void Release(KeyCode k) { held.Remove(k); up.Add(k); }
        public static void Click(int button) { mouseDown.Add(button); mouseHeld.Add(button); clicked.Add(button); }

        public static bool anyKey => held.Count > 0 || mouseHeld.Count > 0;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => mouseHeld.Contains(button);
        public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => mouseUp.Contains(button);
        /// <summary>
        /// An axis not in axes gives 0 here, whereas Unity throws for an axis name that is not set
        /// up in its input manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            mouseDown.Clear();
            mouseUp.Clear();
            foreach (KeyCode k in tapped) { held.Remove(k); up.Add(k); }
            foreach (int b in clicked) { mouseHeld.Remove(b); mouseUp.Add(b); }
            tapped.Clear();
            clicked.Clear();
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is string p && p != "" ? p : "PlayerPrefs.txt";

        public static Dictionary<string, object> All
        {
            get
            {
                if (prefs == null) Load();
                return prefs;
            }
        }

        // The file holds one key a line: key, type (i, f or s) and value, separated by tabs.
        static void Load()
        {
            prefs = new Dictionary<string, object>();
            if (!File.Exists(Path)) return;
            foreach (string line in File.ReadAllLines(Path))
            {
                string[] p = line.Split('\t', 3);
                if (p.Length < 3) continue;
                string value = p[2].Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
                prefs[p[0]] = p[1] == "i" ? int.Parse(value, CultureInfo.InvariantCulture)
                    : p[1] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
            }
        }

        public static void Save()
        {
            File.WriteAllLines(Path, All.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" +
                Convert.ToString(kv.Value, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t")));
        }

        public static bool HasKey(string key) => All.ContainsKey(key);
        public static void DeleteAll() => All.Clear();
        public static void SetInt(string key, int value) => All[key] = value;
        public static void SetFloat(string key, float value) => All[key] = value;
        public static void SetString(string key, string value) => All[key] = value;
        public static int GetInt(string key) => All.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => All.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => All.TryGetValue(key, out object v) && v is string s ? s : "";
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
