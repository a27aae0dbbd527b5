// Stand-in for UnityEngine.Input and KeyCode: keys, buttons and mouse buttons that the host presses or holds for the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        LeftShift = 304, LeftControl = 306,
        Mouse0 = 323, Mouse1, Mouse2,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressNext = new HashSet<KeyCode>(), holdNext = new HashSet<KeyCode>(), releaseNext = new HashSet<KeyCode>();
        static readonly HashSet<string> buttonsDown = new HashSet<string>(), buttonsNext = new HashSet<string>();

        internal static void Clear()
        {
            held.Clear(); down.Clear(); up.Clear(); pressNext.Clear(); holdNext.Clear(); releaseNext.Clear();
            buttonsDown.Clear(); buttonsNext.Clear(); mousePosition = Vector3.zero;
        }
        internal static void Press(KeyCode k) => pressNext.Add(k);
        internal static void Hold(KeyCode k) => holdNext.Add(k);
        internal static void Release(KeyCode k) => releaseNext.Add(k);
        internal static void PressButton(string b) => buttonsNext.Add(b);

        internal static void BeginFrame()
        {
            foreach (var k in releaseNext) if (held.Remove(k)) up.Add(k);
            foreach (var k in pressNext) { down.Add(k); held.Add(k); releaseNext.Add(k); }
            foreach (var k in holdNext) if (held.Add(k)) down.Add(k);
            releaseNext.RemoveWhere(k => !pressNext.Contains(k));
            pressNext.Clear(); holdNext.Clear();
            buttonsDown.UnionWith(buttonsNext); buttonsNext.Clear();
        }
        internal static void EndFrame() { down.Clear(); up.Clear(); buttonsDown.Clear(); }

        static KeyCode Parse(string name)
        {
            name = name.Trim().ToLowerInvariant();
            if (name.Length == 1 && char.IsLetter(name[0])) return KeyCode.A + (name[0] - 'a');
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            switch (name)
            {
                case "escape": return KeyCode.Escape;
                case "space": return KeyCode.Space;
                case "return": case "enter": return KeyCode.Return;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
            }
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetKeyUp(KeyCode k) => up.Contains(k);
        public static bool GetKey(string name) => GetKey(Parse(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Parse(name));
        public static bool GetMouseButton(int b) => GetKey(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonDown(int b) => GetKeyDown(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => GetKeyUp(KeyCode.Mouse0 + b);
        /// <summary>
        /// An undefined button only gives false here; Unity throws an ArgumentException for a
        /// button that the Input Manager does not set up.
        /// </summary>
        public static bool GetButtonDown(string button) => buttonsDown.Contains(button);
        public static bool anyKeyDown => down.Count > 0 || buttonsDown.Count > 0;
        /// <summary>
        /// The setter lets the host place the pointer; Unity's Input.mousePosition is read-only.
        /// </summary>
        public static Vector3 mousePosition { get; set; }
    }
}
