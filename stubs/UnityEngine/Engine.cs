// Stand-in for the Unity engine's player loop: the host (stubs/Player and the tests) calls
// Engine.Frame to run one frame of 1/30 s, in which the scripts get their messages as Unity sends
// them: Awake and OnEnable when they become active, Start before their first Update, Update,
// the engine components' own step, LateUpdate, then the objects destroyed this frame go.
// Also Time and Debug, which the loop feeds and prints through.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;

        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<Component> s_components = new List<Component>();
        static readonly List<KeyValuePair<Object, float>> s_destroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += FrameTime;

            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.m_on && !b.m_started)
                {
                    b.m_started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.m_on && b.m_started)
                {
                    Send(b, "Update");
                }
            }
            foreach (Component c in s_components.ToArray())
            {
                if (!(c is MonoBehaviour) && IsOn(c))
                {
                    c.Tick();
                }
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.m_on && b.m_started)
                {
                    Send(b, "LateUpdate");
                }
            }
            foreach (KeyValuePair<Object, float> d in s_destroy.ToArray())
            {
                if (d.Value <= Time.time)
                {
                    s_destroy.Remove(d);
                    DestroyNow(d.Key);
                }
            }
        }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>Destroys every object and sets the clock back, as a new start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                DestroyNow(go);
            }
            s_destroy.Clear();
            Time.time = 0;
            Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in s_components)
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null)
                {
                    list.Add(b);
                }
            }
            return list;
        }

        static bool IsOn(Component c)
        {
            Behaviour b = c as Behaviour;
            return !c.m_destroyed && c.gameObject.activeInHierarchy && (b == null || b.enabled);
        }

        /// <summary>
        /// Sends a message to the script: the method of that name, private ones and those of base
        /// classes included, taking the arguments given or none. Returns what it returned.
        /// </summary>
        internal static object Send(Component c, string message, params object[] args)
        {
            MethodInfo m = Find(c.GetType(), message, args.Length);
            if (m == null && args.Length > 0)
            {
                m = Find(c.GetType(), message, 0);
                args = new object[0];
            }
            if (m == null)
            {
                return null;
            }
            try
            {
                return m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.ToString());
                return null;
            }
        }

        static MethodInfo Find(Type type, string message, int argCount)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, message + argCount);
            MethodInfo found;
            if (!s_methods.TryGetValue(key, out found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == message && m.GetParameters().Length == argCount && !m.IsGenericMethod)
                        {
                            found = m;
                            break;
                        }
                    }
                }
                s_methods[key] = found;
            }
            return found;
        }

        internal static void Created(GameObject go)
        {
            s_objects.Add(go);
        }

        internal static void Added(Component c)
        {
            s_components.Add(c);
            Refresh(c);
        }

        /// <summary>Brings each script of the object and its children in line with its active state.</summary>
        internal static void Refresh(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                Refresh(c);
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        static void Refresh(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null)
            {
                return;
            }
            bool active = !b.m_destroyed && b.gameObject.activeInHierarchy;
            if (active && !b.m_awake)
            {
                b.m_awake = true;
                Send(b, "Awake");
            }
            bool on = active && b.m_awake && b.enabled && !b.m_destroyed;
            if (on != b.m_on)
            {
                b.m_on = on;
                Send(b, on ? "OnEnable" : "OnDisable");
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null)
            {
                s_destroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                c.m_destroyed = true;
                Refresh(c);
                if (c is MonoBehaviour && ((MonoBehaviour)c).m_awake)
                {
                    Send(c, "OnDestroy");
                }
                c.gameObject.m_components.Remove(c);
                s_components.Remove(c);
                return;
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            go.m_activeSelf = false;
            Refresh(go);
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is MonoBehaviour && ((MonoBehaviour)c).m_awake)
                {
                    Send(c, "OnDestroy");
                }
                c.m_destroyed = true;
                s_components.Remove(c);
            }
            Transform parent = go.transform.m_parent;
            if (parent != null)
            {
                parent.m_children.Remove(go.transform);
            }
            go.m_destroyed = true;
            s_objects.Remove(go);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static bool isDebugBuild
        {
            get { return true; }
        }

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }
}
