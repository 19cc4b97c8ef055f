// Stand-in for Unity's UnityEngine.InputSystem devices (Keyboard, Mouse, Gamepad) whose state the host sets (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public enum InputDeviceChange { Added = 0, Removed = 1, Disconnected = 2, Reconnected = 3, Enabled = 4, Disabled = 5, UsageChanged = 6, ConfigurationChanged = 7 }
    public enum Key { None = 0, Space, Enter, Tab, Backquote, Quote, Semicolon, Comma, Period, Slash, Backslash, LeftBracket, RightBracket, Minus, Equals,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Digit1, Digit2, Digit3, Digit4, Digit5, Digit6, Digit7, Digit8, Digit9, Digit0, LeftShift, RightShift, LeftAlt, RightAlt, LeftCtrl, RightCtrl,
        Escape = 60, LeftArrow, RightArrow, UpArrow, DownArrow, Backspace, Delete = 71, F1 = 94, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12 }

    public abstract class InputControl
    {
        public string name { get; internal set; } = "";
        public InputDevice device { get; internal set; }
        public string path { get { return "/" + (device != null ? device.name : "") + "/" + name; } }
    }

    public abstract class InputControl<TValue> : InputControl where TValue : struct
    {
        internal TValue __value;
        public TValue ReadValue() { return __value; }
        public TValue value { get { return __value; } }
    }

    public class InputDevice : InputControl
    {
        public int deviceId { get; internal set; }
        public bool added { get; internal set; }
        public bool enabled { get; internal set; } = true;
        public string displayName { get { return name; } }
        public double lastUpdateTime { get; internal set; }
        public void MakeCurrent() { InputSystem.__MakeCurrent(this); }
        internal ButtonControl B(string n) { return new ButtonControl { name = n, device = this }; }
        internal Vector2Control V(string n) { return new Vector2Control { name = n, device = this }; }
    }

    public class Keyboard : InputDevice
    {
        public static Keyboard current { get; internal set; }
        readonly Dictionary<Key, KeyControl> keys = new Dictionary<Key, KeyControl>();
        public Keyboard() { name = "Keyboard"; foreach (Key k in Enum.GetValues(typeof(Key))) if (k != Key.None) keys[k] = new KeyControl { name = k.ToString(), device = this, keyCode = k }; }
        public KeyControl this[Key key] { get { return keys[key]; } }
        public KeyControl spaceKey { get { return keys[Key.Space]; } }
        public KeyControl enterKey { get { return keys[Key.Enter]; } }
        public KeyControl escapeKey { get { return keys[Key.Escape]; } }
        public KeyControl tabKey { get { return keys[Key.Tab]; } }
        public KeyControl backspaceKey { get { return keys[Key.Backspace]; } }
        public KeyControl leftShiftKey { get { return keys[Key.LeftShift]; } }
        public KeyControl leftCtrlKey { get { return keys[Key.LeftCtrl]; } }
        public KeyControl leftAltKey { get { return keys[Key.LeftAlt]; } }
        public KeyControl upArrowKey { get { return keys[Key.UpArrow]; } }
        public KeyControl downArrowKey { get { return keys[Key.DownArrow]; } }
        public KeyControl leftArrowKey { get { return keys[Key.LeftArrow]; } }
        public KeyControl rightArrowKey { get { return keys[Key.RightArrow]; } }
        public KeyControl aKey { get { return keys[Key.A]; } }
        public KeyControl dKey { get { return keys[Key.D]; } }
        public KeyControl eKey { get { return keys[Key.E]; } }
        public KeyControl fKey { get { return keys[Key.F]; } }
        public KeyControl qKey { get { return keys[Key.Q]; } }
        public KeyControl rKey { get { return keys[Key.R]; } }
        public KeyControl sKey { get { return keys[Key.S]; } }
        public KeyControl wKey { get { return keys[Key.W]; } }
        internal IEnumerable<KeyControl> __all { get { return keys.Values; } }
    }

    public class Mouse : InputDevice
    {
        public static Mouse current { get; internal set; }
        public Mouse() { name = "Mouse"; position = V("position"); delta = V("delta"); scroll = V("scroll"); leftButton = B("leftButton"); rightButton = B("rightButton"); middleButton = B("middleButton"); }
        public Vector2Control position { get; private set; }
        public Vector2Control delta { get; private set; }
        public Vector2Control scroll { get; private set; }
        public ButtonControl leftButton { get; private set; }
        public ButtonControl rightButton { get; private set; }
        public ButtonControl middleButton { get; private set; }
        public void WarpCursorPosition(Vector2 p) { position.__value = p; }
    }

    public class Gamepad : InputDevice
    {
        public static Gamepad current { get; internal set; }
        public static IReadOnlyList<Gamepad> all { get { var l = new List<Gamepad>(); foreach (var d in InputSystem.devices) if (d is Gamepad g) l.Add(g); return l; } }
        public Gamepad()
        {
            name = "Gamepad";
            leftStick = V("leftStick"); rightStick = V("rightStick"); dpad = V("dpad");
            buttonSouth = B("buttonSouth"); buttonEast = B("buttonEast"); buttonWest = B("buttonWest"); buttonNorth = B("buttonNorth");
            startButton = B("start"); selectButton = B("select"); leftShoulder = B("leftShoulder"); rightShoulder = B("rightShoulder");
            leftTrigger = B("leftTrigger"); rightTrigger = B("rightTrigger"); leftStickButton = B("leftStickPress"); rightStickButton = B("rightStickPress");
        }
        public Vector2Control leftStick { get; private set; }
        public Vector2Control rightStick { get; private set; }
        public Vector2Control dpad { get; private set; }
        public ButtonControl buttonSouth { get; private set; }
        public ButtonControl buttonEast { get; private set; }
        public ButtonControl buttonWest { get; private set; }
        public ButtonControl buttonNorth { get; private set; }
        public ButtonControl aButton { get { return buttonSouth; } }
        public ButtonControl bButton { get { return buttonEast; } }
        public ButtonControl xButton { get { return buttonWest; } }
        public ButtonControl yButton { get { return buttonNorth; } }
        public ButtonControl startButton { get; private set; }
        public ButtonControl selectButton { get; private set; }
        public ButtonControl leftShoulder { get; private set; }
        public ButtonControl rightShoulder { get; private set; }
        public ButtonControl leftTrigger { get; private set; }
        public ButtonControl rightTrigger { get; private set; }
        public ButtonControl leftStickButton { get; private set; }
        public ButtonControl rightStickButton { get; private set; }
        public void SetMotorSpeeds(float low, float high) { }
        public void ResetHaptics() { }
    }

    public static class InputSystem
    {
        static readonly List<InputDevice> list = new List<InputDevice>();
        static int nextId = 1;
        public static event Action<InputDevice, InputDeviceChange> onDeviceChange;
        public static IReadOnlyList<InputDevice> devices { get { return list; } }
        public static T AddDevice<T>(string name = null) where T : InputDevice, new()
        {
            var d = new T(); if (name != null) d.name = name; d.deviceId = nextId++; d.added = true; list.Add(d);
            __MakeCurrent(d);
            var h = onDeviceChange; if (h != null) h(d, InputDeviceChange.Added);
            return d;
        }
        public static void RemoveDevice(InputDevice d)
        {
            if (!list.Remove(d)) return; d.added = false;
            if (Keyboard.current == d) Keyboard.current = null; if (Mouse.current == d) Mouse.current = null; if (Gamepad.current == d) Gamepad.current = null;
            var h = onDeviceChange; if (h != null) h(d, InputDeviceChange.Removed);
        }
        internal static void __MakeCurrent(InputDevice d)
        {
            if (d is Keyboard k) Keyboard.current = k; else if (d is Mouse m) Mouse.current = m; else if (d is Gamepad g) Gamepad.current = g;
        }
        public static void EnableDevice(InputDevice d) { d.enabled = true; }
        public static void DisableDevice(InputDevice d) { d.enabled = false; }
        public static InputDevice GetDeviceById(int id) { return list.Find(d => d.deviceId == id); }
        public static void Update() { }
        // host helper: remove all devices
        public static void __Reset() { list.Clear(); Keyboard.current = null; Mouse.current = null; Gamepad.current = null; }
    }
}

namespace UnityEngine.InputSystem.Controls
{
    public class ButtonControl : InputControl<float>
    {
        int __changedFrame = -10;
        public float pressPoint { get; set; } = 0.5f;
        public bool isPressed { get { return __value >= pressPoint; } }
        public bool wasPressedThisFrame { get { return isPressed && Recent; } }
        public bool wasReleasedThisFrame { get { return !isPressed && Recent; } }
        bool Recent { get { int d = Time.frameCount - __changedFrame; return d >= 0 && d <= 1; } }
        // host sets the button
        public void __Set(bool pressed) { __Set(pressed ? 1f : 0f); }
        public void __Set(float v) { bool was = isPressed; __value = v; if (was != isPressed) __changedFrame = Time.frameCount; if (device != null) device.lastUpdateTime = Time.unscaledTime; }
    }

    public class KeyControl : ButtonControl
    {
        public Key keyCode { get; internal set; }
        public string displayName { get { return keyCode.ToString(); } }
    }

    public class Vector2Control : InputControl<Vector2>
    {
        public float x { get { return __value.x; } }
        public float y { get { return __value.y; } }
        public void __Set(Vector2 v) { __value = v; if (device != null) device.lastUpdateTime = Time.unscaledTime; }
    }
}
