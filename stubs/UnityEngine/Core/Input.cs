// Stand-in for the Unity engine: UnityEngine.Input, set by the player between frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly bool[] s_Buttons = new bool[3];
        private static readonly bool[] s_ButtonsDown = new bool[3];
        private static readonly bool[] s_ButtonsUp = new bool[3];
        private static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        private static readonly List<Touch> s_Touches = new List<Touch>();

        /// <summary>
        /// The setter exists only in this stub, so the player can place the mouse; Unity's
        /// mousePosition is read-only.
        /// </summary>
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => s_Touches.Count;
        public static Touch[] touches => s_Touches.ToArray();
        public static bool anyKeyDown => s_KeysDown.Count > 0 || s_ButtonsDown[0] || s_ButtonsDown[1] || s_ButtonsDown[2];
        public static bool anyKey => s_Keys.Count > 0 || s_Buttons[0] || s_Buttons[1] || s_Buttons[2];

        public static bool GetMouseButton(int button) => s_Buttons[button];
        public static bool GetMouseButtonDown(int button) => s_ButtonsDown[button];
        public static bool GetMouseButtonUp(int button) => s_ButtonsUp[button];
        public static bool GetKey(KeyCode key) => s_Keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_KeysDown.Contains(key);
        public static Touch GetTouch(int index) => s_Touches[index];

        /// <summary>The player presses or releases a mouse button for the next frame.</summary>
        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed && !s_Buttons[button])
            {
                s_ButtonsDown[button] = true;
            }
            if (!pressed && s_Buttons[button])
            {
                s_ButtonsUp[button] = true;
            }
            s_Buttons[button] = pressed;
        }

        /// <summary>The player presses a key for the next frame; it is released after that frame.</summary>
        public static void PressKey(KeyCode key)
        {
            s_Keys.Add(key);
            s_KeysDown.Add(key);
        }

        public static void SetTouches(params Touch[] touches)
        {
            s_Touches.Clear();
            s_Touches.AddRange(touches);
        }

        internal static void EndFrame()
        {
            s_ButtonsDown[0] = s_ButtonsDown[1] = s_ButtonsDown[2] = false;
            s_ButtonsUp[0] = s_ButtonsUp[1] = s_ButtonsUp[2] = false;
            // Keys from PressKey are released here, so GetKey is true for one frame only; in Unity
            // a key stays down for as long as it is held.
            s_Keys.ExceptWith(s_KeysDown);
            s_KeysDown.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            s_Buttons[0] = s_Buttons[1] = s_Buttons[2] = false;
            s_Keys.Clear();
            s_Touches.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public TouchType type { get; set; }
    }

    public enum TouchType
    {
        Direct,
        Indirect,
        Stylus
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
        Escape = 27,
        Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
}
