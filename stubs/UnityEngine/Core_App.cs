// Stand-in for Unity's Application, PlayerPrefs, Screen, SystemInfo, Cursor, legacy Input and JsonUtility (not Unity's code).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, PS4 = 25, XboxOne = 27, Switch = 32, GameCoreXboxSeries = 36, GameCoreXboxOne = 37, PS5 = 38 }
    public enum SystemLanguage { Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }
    public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }
    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Application
    {
        static string __persistentDataPath;
        internal static readonly List<string> __openedUrls = new List<string>();
        internal static bool __quit;
        /// <summary>
        /// Always true in this stub; in Unity it is false in edit mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.WindowsPlayer;
        public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;
        public static string persistentDataPath
        {
            get { if (__persistentDataPath == null) { __persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-host", "persistent"); } Directory.CreateDirectory(__persistentDataPath); return __persistentDataPath; }
            internal set { __persistentDataPath = value; PlayerPrefs.__ResetMemory(); }
        }
        public static string dataPath { get { var p = Path.Combine(AppContext.BaseDirectory, "Data"); Directory.CreateDirectory(p); return p; } }
        public static string version { get; internal set; } = "1.0.0";
        public static int targetFrameRate { get; set; } = -1;
        public static event Func<bool> wantsToQuit;
        public static event Action quitting;
        public static event Action unloading;
        public static event Action<bool> focusChanged;
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static void Quit() { Quit(0); }
        /// <summary>
        /// Unlike Unity's player, this never ends the process. Any wantsToQuit handler returning
        /// false cancels it; otherwise __quit is set, OnApplicationQuit goes to each awoken,
        /// undestroyed behaviour, quitting fires, and PlayerPrefs are written.
        /// </summary>
        public static void Quit(int exitCode)
        {
            if (wantsToQuit != null)
                foreach (Func<bool> f in wantsToQuit.GetInvocationList()) if (!f()) return;
            __quit = true;
            foreach (var mb in UnityHost.__behaviours.ToArray()) if (!mb.__destroyed && mb.__awoken) UnityHost.SendMsg(mb, "OnApplicationQuit", null);
            quitting?.Invoke();
            PlayerPrefs.Save();
        }
        internal static void __RaiseLog(string msg, string stack, LogType type)
        {
            logMessageReceived?.Invoke(msg, stack, type);
            logMessageReceivedThreaded?.Invoke(msg, stack, type);
        }
        internal static void __Reset()
        {
            Screen.width = 1920; Screen.height = 1080; Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
            Cursor.visible = true; Cursor.lockState = CursorLockMode.None; targetFrameRate = -1;
            __quit = false; __openedUrls.Clear(); wantsToQuit = null; quitting = null; unloading = null; focusChanged = null; logMessageReceived = null; logMessageReceivedThreaded = null;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        /// <summary>
        /// Prefs live in a JSON file under persistentDataPath instead of Unity's per-platform
        /// store, such as the Windows registry. Setting persistentDataPath drops the cached values,
        /// so the next read comes from the new folder.
        /// </summary>
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        internal static void __ResetMemory() { data = null; }
        static Dictionary<string, object> D
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, object>();
                try
                {
                    if (File.Exists(FilePath))
                        foreach (var p in JObject.Parse(File.ReadAllText(FilePath)).Properties())
                        {
                            var o = (JObject)p.Value; string t = (string)o["t"];
                            data[p.Name] = t == "i" ? (object)(int)o["v"] : t == "f" ? (object)(float)o["v"] : (string)o["v"];
                        }
                }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs could not be read: " + e.Message); }
                return data;
            }
        }
        public static void Save()
        {
            var o = new JObject();
            foreach (var kv in D) o[kv.Key] = new JObject { ["t"] = kv.Value is int ? "i" : kv.Value is float ? "f" : "s", ["v"] = JToken.FromObject(kv.Value) };
            File.WriteAllText(FilePath, o.ToString());
        }
    }

    public struct RefreshRate { public uint numerator, denominator; public double value { get { return denominator == 0 ? 0 : (double)numerator / denominator; } } }
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }
    public struct DisplayInfo
    {
        public int width, height;
        public string name;
        public RefreshRate refreshRate;
        public Rect workArea;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;
        /// <summary>
        /// Always reports one 1920 × 1080 display at 60 Hz, whatever the host has; Unity reports
        /// the display the window is on.
        /// </summary>
        public static DisplayInfo mainWindowDisplayInfo { get { return new DisplayInfo { width = 1920, height = 1080, name = "host display", refreshRate = new RefreshRate { numerator = 60, denominator = 1 }, workArea = new Rect(0, 0, 1920, 1080) }; } }
        public static void SetResolution(int width, int height, bool fullscreen) { SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed); }
        /// <summary>
        /// Width, height and mode change at once and preferredRefreshRate is ignored; Unity applies
        /// the switch when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode, int preferredRefreshRate = 0) { Screen.width = width; Screen.height = height; fullScreenMode = fullscreenMode; }
    }

    public static class SystemInfo
    {
        public static string deviceName { get { return "host-machine"; } }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32, Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Percent = 37, Ampersand = 38, Quote = 39,
        LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64, LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftCurlyBracket = 123, Pipe = 124, RightCurlyBracket = 125, Tilde = 126, Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> __held = new HashSet<KeyCode>(), __down = new HashSet<KeyCode>(), __up = new HashSet<KeyCode>();
        internal static readonly HashSet<string> __bHeld = new HashSet<string>(), __bDown = new HashSet<string>(), __bUp = new HashSet<string>();
        internal static readonly Dictionary<string, float> __axes = new Dictionary<string, float>();
        internal static Vector3 __mouse;
        internal static string[] __joysticks = new string[0];
        internal static void __SetKey(KeyCode k, bool pressed)
        {
            if (pressed && __held.Add(k)) __down.Add(k);
            else if (!pressed && __held.Remove(k)) __up.Add(k);
        }
        internal static void __SetButton(string b, bool pressed)
        {
            if (pressed && __bHeld.Add(b)) __bDown.Add(b);
            else if (!pressed && __bHeld.Remove(b)) __bUp.Add(b);
        }
        internal static void __EndFrame() { __down.Clear(); __up.Clear(); __bDown.Clear(); __bUp.Clear(); mouseScrollDelta = Vector2.zero; }
        internal static void __Reset() { __held.Clear(); __EndFrame(); __bHeld.Clear(); __axes.Clear(); __mouse = Vector3.zero; __joysticks = new string[0]; }

        /// <summary>
        /// An unknown name gives KeyCode.None, whereas Unity's string overloads throw for a key
        /// name they do not know. Example: "[3]" gives Keypad3 and "f12" gives F12.
        /// </summary>
        static KeyCode Parse(string name)
        {
            if (name == null) return KeyCode.None;
            var n = name.Trim().ToLowerInvariant();
            if (n.Length == 1 && n[0] >= 'a' && n[0] <= 'z') return KeyCode.A + (n[0] - 'a');
            if (n.Length == 1 && n[0] >= '0' && n[0] <= '9') return KeyCode.Alpha0 + (n[0] - '0');
            if (n.Length == 3 && n[0] == '[' && char.IsDigit(n[1])) return KeyCode.Keypad0 + (n[1] - '0');
            if (n.StartsWith("mouse ") && int.TryParse(n.Substring(6), out var mb)) return KeyCode.Mouse0 + mb;
            if (n.StartsWith("joystick button ") && int.TryParse(n.Substring(16), out var jb)) return KeyCode.JoystickButton0 + jb;
            if (n.StartsWith("f") && int.TryParse(n.Substring(1), out var f) && f >= 1 && f <= 15) return KeyCode.F1 + (f - 1);
            switch (n)
            {
                case "space": return KeyCode.Space; case "return": case "enter": return KeyCode.Return; case "escape": return KeyCode.Escape;
                case "tab": return KeyCode.Tab; case "backspace": return KeyCode.Backspace; case "delete": return KeyCode.Delete;
                case "up": return KeyCode.UpArrow; case "down": return KeyCode.DownArrow; case "left": return KeyCode.LeftArrow; case "right": return KeyCode.RightArrow;
                case "left shift": return KeyCode.LeftShift; case "right shift": return KeyCode.RightShift; case "left ctrl": return KeyCode.LeftControl; case "right ctrl": return KeyCode.RightControl;
                case "left alt": return KeyCode.LeftAlt; case "right alt": return KeyCode.RightAlt;
            }
            KeyCode k; return Enum.TryParse(name, true, out k) ? k : KeyCode.None;
        }
        /// <summary>
        /// A fixed copy of some default buttons stands in for the project's Input Manager. A name
        /// not listed and never set gives false, where Unity throws for a button that is not set
        /// up.
        /// </summary>
        static readonly Dictionary<string, KeyCode[]> buttonKeys = new Dictionary<string, KeyCode[]>
        {
            { "Fire1", new[] { KeyCode.LeftControl, KeyCode.Mouse0 } }, { "Fire2", new[] { KeyCode.LeftAlt, KeyCode.Mouse1 } }, { "Fire3", new[] { KeyCode.LeftShift, KeyCode.Mouse2 } },
            { "Jump", new[] { KeyCode.Space } }, { "Submit", new[] { KeyCode.Return, KeyCode.KeypadEnter, KeyCode.Space, KeyCode.JoystickButton0 } }, { "Cancel", new[] { KeyCode.Escape } },
        };
        static bool Btn(string b, HashSet<string> set, HashSet<KeyCode> keys) { return set.Contains(b) || (buttonKeys.TryGetValue(b, out var ks) && ks.Any(keys.Contains)); }

        public static bool GetKey(KeyCode key) { return __held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return __down.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
        public static bool GetButton(string buttonName) { return Btn(buttonName, __bHeld, __held); }
        public static bool GetButtonDown(string buttonName) { return Btn(buttonName, __bDown, __down); }
        public static bool GetButtonUp(string buttonName) { return Btn(buttonName, __bUp, __up); }
        /// <summary>
        /// Returns the raw value with no smoothing, unlike Unity's GetAxis. Horizontal and Vertical
        /// fall back to WASD and the arrow keys, giving -1, 0 or 1.
        /// </summary>
        public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }
        public static float GetAxisRaw(string axisName)
        {
            if (__axes.TryGetValue(axisName, out var v) && v != 0) return v;
            if (axisName == "Horizontal") return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);
            if (axisName == "Vertical") return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1 : 0);
            return 0f;
        }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static Vector3 mousePosition { get { return __mouse; } }
        public static Vector2 mouseScrollDelta { get; internal set; }
        public static bool anyKey { get { return __held.Count > 0 || __bHeld.Count > 0; } }
        public static bool anyKeyDown { get { return __down.Count > 0 || __bDown.Count > 0; } }
        public static string[] GetJoystickNames() { return (string[])__joysticks.Clone(); }
    }

    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var list = new List<MemberInfo>();
                for (var t = objectType; t != null && t != typeof(object); t = t.BaseType)
                {
                    var own = new List<MemberInfo>();
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) own.Add(f);
                    }
                    list.InsertRange(0, own);
                }
                return list;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization); p.Readable = true; p.Writable = true; return p;
            }
        }
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldsOnly(), ReferenceLoopHandling = ReferenceLoopHandling.Ignore, ObjectCreationHandling = ObjectCreationHandling.Replace };
    }
}
