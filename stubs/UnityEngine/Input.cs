// Stand-in for the Unity engine: Input (touches, mouse, keys), Touch, TouchPhase and KeyCode.
// Not Unity's: the host sets the input before a Host.Step with SetKey, SetMouseButton, mousePosition and
// SetTouches. A key pressed gives GetKeyDown, a button pressed or released GetMouseButtonDown/Up, for that
// one step; the touches also last one step (the host sets them again for the next).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public enum KeyCode
    {
        Alpha1 = 49, Alpha2 = 50, Alpha3 = 51,
        A = 97, D = 100, S = 115, W = 119, Keypad0 = 256,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
        static Touch[] m_Touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches => (Touch[])m_Touches.Clone();
        public static int touchCount => m_Touches.Length;
        public static Touch GetTouch(int index) => m_Touches[index];
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => buttonsDown[button];
        public static bool GetMouseButtonUp(int button) => buttonsUp[button];

        /// <summary>Host: the key is held (true) or released (false) from the next step.</summary>
        public static void SetKey(KeyCode key, bool isHeld)
        {
            if (isHeld && held.Add(key)) down.Add(key);
            else if (!isHeld) held.Remove(key);
        }
        /// <summary>Host: mouse button 0 (left), 1 or 2 is held or released from the next step.</summary>
        public static void SetMouseButton(int button, bool isHeld)
        {
            if (isHeld && !buttons[button]) buttonsDown[button] = true;
            else if (!isHeld && buttons[button]) buttonsUp[button] = true;
            buttons[button] = isHeld;
        }
        /// <summary>Host: the touches of the next step.</summary>
        public static void SetTouches(params Touch[] touches) => m_Touches = (Touch[])(touches ?? new Touch[0]).Clone();

        /// <summary>After each step: the one-step parts end.</summary>
        internal static void EndFrame()
        {
            down.Clear(); m_Touches = new Touch[0];
            for (int i = 0; i < 3; i++) buttonsDown[i] = buttonsUp[i] = false;
        }
        internal static void Reset() { EndFrame(); held.Clear(); for (int i = 0; i < 3; i++) buttons[i] = false; mousePosition = Vector3.zero; }
    }
}
