// Stand-in for Unity's Input and Screen: the host sets the pointer, keys and touches between frames.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed size, where Unity reports the actual screen or window.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class Input
    {
        static bool s_held;
        static bool s_wasHeld;
        static bool s_down;
        static bool s_up;
        static KeyCode s_pendingKey;
        static KeyCode s_key;
        static Touch? s_pendingTouch;
        static Touch? s_touch;

        public static void SetMouseButton(bool pressed)
        {
            s_held = pressed;
        }

        public static void PressKey(KeyCode key)
        {
            s_pendingKey = key;
        }

        public static void SetTouch(Touch touch)
        {
            s_pendingTouch = touch;
        }

        internal static void NextFrame()
        {
            s_down = s_held && !s_wasHeld;
            s_up = !s_held && s_wasHeld;
            s_wasHeld = s_held;
            s_key = s_pendingKey;
            s_pendingKey = KeyCode.None;
            s_touch = s_pendingTouch;
            s_pendingTouch = null;
        }

        internal static void Reset()
        {
            s_held = s_wasHeld = s_down = s_up = false;
            s_pendingKey = s_key = KeyCode.None;
            s_pendingTouch = s_touch = null;
        }

        public static bool GetMouseButton(int button)
        {
            // Only button 0 is ever held here; Unity also reports buttons 1 and 2.
            return button == 0 && s_wasHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_up;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && s_key == key;
        }

        public static int touchCount
        {
            // At most one touch, while Unity counts every finger down.
            get { return s_touch.HasValue ? 1 : 0; }
        }

        public static Touch GetTouch(int index)
        {
            return s_touch.Value;
        }
    }
}
