// Stand-in for the Unity engine's UI (UGUI): Button with its onClick, Text, Image with its alpha
// on the CanvasRenderer, and the EventSystem, which answers whether the pointer is over a UI
// object (while the host presses one). Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> m_calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_calls.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine
{
    public class CanvasRenderer : Component
    {
        float m_alpha = 1;

        public float GetAlpha()
        {
            return m_alpha;
        }

        public void SetAlpha(float alpha)
        {
            m_alpha = alpha;
        }

        internal override string Describe()
        {
            return "alpha " + m_alpha.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    [RequireComponent(typeof(CanvasRenderer))]
    public class Text : Behaviour
    {
        public string text = "";

        internal override string Describe()
        {
            return "\"" + text + "\"";
        }
    }

    [RequireComponent(typeof(CanvasRenderer))]
    public class Image : Behaviour
    {
        float m_from;
        float m_to;
        float m_duration;
        float m_elapsed;

        /// <summary>Moves the CanvasRenderer's alpha to the target over the duration.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CanvasRenderer r = GetComponent<CanvasRenderer>();
            m_from = r.GetAlpha();
            m_to = alpha;
            m_duration = duration;
            m_elapsed = 0;
            if (duration <= 0)
            {
                r.SetAlpha(alpha);
            }
        }

        internal override void Tick()
        {
            if (m_elapsed < m_duration)
            {
                m_elapsed += Time.deltaTime;
                GetComponent<CanvasRenderer>().SetAlpha(Mathf.Lerp(m_from, m_to, m_elapsed / m_duration));
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        internal static bool s_pointerOverUI;

        /// <summary>The EventSystem of the scene.</summary>
        public static EventSystem current
        {
            get
            {
                List<EventSystem> all = Engine.All<EventSystem>();
                return all.Count > 0 ? all[0] : null;
            }
        }

        public bool IsPointerOverGameObject()
        {
            return s_pointerOverUI;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            // pointerId is not used, so every id reads the one shared flag, unlike Unity, which
            // asks about that pointer only.
            return s_pointerOverUI;
        }
    }
}
