// Stand-in for the Unity engine's immediate-mode GUI (IMGUI): nothing is drawn, and the controls
// return what they were given, unless the host asked, for the next OnGUI, for a click on the
// button showing a text or lying under a screen point, or for a value for the control placed
// right after a label. A text field typed into holds the keyboard until the next mouse press.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class GUISkin : Object
    {
    }

    public static class GUIUtility
    {
        /// <summary>The text field that holds the keyboard; 0 for none.</summary>
        public static int keyboardControl { get; set; }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        static readonly List<string> s_requests = new List<string>();
        static string s_lastLabel;
        static Vector2 s_origin;

        /// <summary>The host's part: "TEXT" clicks the button showing TEXT, "X Y" the control under that screen point (top-left origin), "LABEL VALUE" sets the control after the label.</summary>
        internal static void Ask(string request)
        {
            s_requests.Add(request.Trim());
        }

        internal static void EndFrame()
        {
            s_requests.Clear();
            if (Input.GetMouseButtonDown(0))
            {
                GUIUtility.keyboardControl = 0;
            }
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            s_origin = new Vector2(clientRect.x, clientRect.y);
            func(id);
            s_origin = new Vector2(0, 0);
            return clientRect;
        }

        public static void DragWindow()
        {
        }

        public static void Label(Rect position, string text)
        {
            s_lastLabel = text;
        }

        public static bool Button(Rect position, string text)
        {
            s_lastLabel = null;
            foreach (string r in s_requests)
            {
                string[] xy = r.Split(' ');
                float x, y;
                bool atPoint = xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                    && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)
                    && x >= s_origin.x + position.x && x < s_origin.x + position.xMax && y >= s_origin.y + position.y && y < s_origin.y + position.yMax;
                if (atPoint || (r == text && text.Length > 0))
                {
                    s_requests.Remove(r);
                    return true;
                }
            }
            return false;
        }

        /// <summary>The value asked for the control after the last label, if any.</summary>
        static string Asked()
        {
            string label = s_lastLabel;
            s_lastLabel = null;
            string found = label == null ? null : s_requests.Find(r => r.StartsWith(label + " "));
            if (found == null)
            {
                return null;
            }
            s_requests.Remove(found);
            return found.Substring(label.Length + 1);
        }

        public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
        {
            string asked = Asked();
            return asked == null ? value : Mathf.Clamp(float.Parse(asked, CultureInfo.InvariantCulture), leftValue, rightValue);
        }

        public static string TextField(Rect position, string text)
        {
            string asked = Asked();
            if (asked != null)
            {
                GUIUtility.keyboardControl = 1;
            }
            return asked ?? text;
        }
    }
}
