// Stand-in for the Unity engine's Input: the mouse, the touches and the keys of the current
// frame, as the host sets them. On a touch platform the first finger also drives the mouse, as
// Unity simulates it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        C = 99,
        N = 110
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static Vector3 s_mouse;
        static bool s_button;
        static bool s_buttonDown;
        static bool s_buttonUp;
        static readonly List<Touch> s_touches = new List<Touch>();
        static KeyCode s_key;

        public static Vector3 mousePosition
        {
            get { return s_mouse; }
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_button;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_buttonDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_buttonUp;
        }

        public static int touchCount
        {
            get { return s_touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return s_touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == s_key && key != KeyCode.None;
        }

        static bool TouchPlatform
        {
            get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; }
        }

        /// <summary>
        /// The host's part: runs one frame with the fingers at these points (the mouse at the
        /// first), each in the phase given; then the fingers that did not end stay held.
        /// </summary>
        internal static void Pointer(TouchPhase phase, params Vector2[] points)
        {
            s_mouse = points[0];
            s_buttonDown = phase == TouchPhase.Began;
            s_buttonUp = phase == TouchPhase.Ended;
            s_button = !s_buttonUp;
            s_touches.Clear();
            if (TouchPlatform)
            {
                for (int i = 0; i < points.Length; i++)
                {
                    s_touches.Add(new Touch { fingerId = i, position = points[i], phase = phase });
                }
            }
            Engine.Frame();
            Held();
        }

        internal static void Key(KeyCode key)
        {
            s_key = key;
            Engine.Frame();
            s_key = KeyCode.None;
        }

        static void Held()
        {
            s_buttonDown = false;
            if (s_buttonUp)
            {
                s_buttonUp = false;
                s_touches.Clear();
            }
            for (int i = 0; i < s_touches.Count; i++)
            {
                Touch t = s_touches[i];
                t.phase = TouchPhase.Stationary;
                s_touches[i] = t;
            }
        }

        internal static void Clear()
        {
            s_button = s_buttonDown = s_buttonUp = false;
            s_touches.Clear();
            s_key = KeyCode.None;
        }
    }
}
