// Stand-in for UnityEngine's Input, Touch, TouchPhase and KeyCode (Unity engine, not available here).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();
        private static HashSet<KeyCode> frameKeys = new HashSet<KeyCode>();
        private static Vector3 fedMousePosition;
        private static bool fedMouseHeld;
        private static bool mouseHeld;
        private static bool mouseWasHeld;
        private static Touch[] fedTouches = new Touch[0];
        private static Touch[] touches = new Touch[0];

        public static void PressKey(KeyCode key)
        {
            pressedKeys.Add(key);
        }

        public static void SetMouse(Vector3 position, bool held)
        {
            fedMousePosition = position;
            fedMouseHeld = held;
        }

        public static void SetTouches(params Touch[] current)
        {
            fedTouches = current;
        }

        public static Vector3 mousePosition { get; private set; }

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        /// <summary>
        /// A key fed through PressKey shows up only here, for the single frame after the next
        /// NextFrame; this stub has no separate pressed or held state, unlike Unity's down, held
        /// and up.
        /// </summary>
        public static bool GetKeyUp(KeyCode key)
        {
            return frameKeys.Contains(key);
        }

        /// <summary>
        /// Only button 0 is tracked, so any other button always reads as not held, unlike Unity,
        /// which also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !mouseHeld && mouseWasHeld;
        }

        internal static void NextFrame()
        {
            frameKeys = pressedKeys;
            pressedKeys = new HashSet<KeyCode>();
            mouseWasHeld = mouseHeld;
            mouseHeld = fedMouseHeld;
            mousePosition = fedMousePosition;
            touches = fedTouches;
        }

        internal static void Reset()
        {
            pressedKeys = new HashSet<KeyCode>();
            frameKeys = new HashSet<KeyCode>();
            fedMousePosition = Vector3.zero;
            mousePosition = Vector3.zero;
            fedMouseHeld = false;
            mouseHeld = false;
            mouseWasHeld = false;
            fedTouches = new Touch[0];
            touches = new Touch[0];
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }
}
