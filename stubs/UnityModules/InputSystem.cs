// Stand-in for Unity's UnityEngine.InputSystem devices (Keyboard, Mouse, Gamepad) whose state the host sets (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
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
        public TValue value { get { return __value; } }
    }

    public class InputDevice : InputControl
    {
        public bool added { get; internal set; }
        internal ButtonControl B(string n) { return new ButtonControl { name = n, device = this }; }
        internal Vector2Control V(string n) { return new Vector2Control { name = n, device = this }; }
    }

    public class Keyboard : InputDevice
    {
        public static Keyboard current { get; internal set; }
        readonly Dictionary<Key, KeyControl> keys = new Dictionary<Key, KeyControl>();
        /// <summary>
        /// Key controls take the enum's own spelling as their name, such as "Space" or "LeftShift",
        /// so names and paths differ from Unity's, which uses names such as "space" and
        /// "leftShift".
        /// </summary>
        public Keyboard() { name = "Keyboard"; foreach (Key k in Enum.GetValues(typeof(Key))) if (k != Key.None) keys[k] = new KeyControl { name = k.ToString(), device = this, keyCode = k }; }
        public KeyControl this[Key key] { get { return keys[key]; } }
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
        public ButtonControl startButton { get; private set; }
        public ButtonControl selectButton { get; private set; }
        public ButtonControl leftShoulder { get; private set; }
        public ButtonControl rightShoulder { get; private set; }
        public ButtonControl leftTrigger { get; private set; }
        public ButtonControl rightTrigger { get; private set; }
        public ButtonControl leftStickButton { get; private set; }
        public ButtonControl rightStickButton { get; private set; }
    }

    public static class InputSystem
    {
        static readonly List<InputDevice> list = new List<InputDevice>();
        public static IReadOnlyList<InputDevice> devices { get { return list; } }
        /// <summary>
        /// Update does nothing in this stub, unlike Unity, where it processes queued input events;
        /// control values change only when the host writes them.
        /// </summary>
        public static void Update() { }
        // host helper: remove all devices
        public static void __Reset() { list.Clear(); Keyboard.current = null; Mouse.current = null; Gamepad.current = null; }
    }
}

namespace UnityEngine.InputSystem.Controls
{
    /// <summary>
    /// Unlike Unity's ButtonControl, this stub has no isPressed, wasPressedThisFrame or
    /// wasReleasedThisFrame; only value can be read.
    /// </summary>
    public class ButtonControl : InputControl<float>
    {
        // host sets the button
    }

    public class KeyControl : ButtonControl
    {
        public Key keyCode { get; internal set; }
    }

    public class Vector2Control : InputControl<Vector2>
    {
        public float x { get { return __value.x; } }
        public float y { get { return __value.y; } }
    }
}
