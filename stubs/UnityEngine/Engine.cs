// Stand-in for the Unity engine's player loop: the host (stubs/Player and the tests) calls
// Engine.Frame to run one frame of 1/30 s, in which the scripts get their messages as Unity sends
// them: Awake and OnEnable when they become active, Start before their first Update, Update, the
// coroutines, the engine components' own step, LateUpdate, OnPreRender and OnPostRender around each
// camera's render, the coroutines waiting for the end of the frame; then the objects destroyed this
// frame go and a scene asked for loads. Also Time and Debug, which the loop feeds and prints
// through, and the host's side: input, UI presses, placeholder assets and the dump of an object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts this fixed game time, while Unity measures deltaTime from how long
        /// each frame really took. Runs therefore repeat exactly, whatever the machine's speed.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<Component> s_components = new List<Component>();
        static readonly List<KeyValuePair<Object, float>> s_destroy = new List<KeyValuePair<Object, float>>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();
        static readonly HashSet<long> s_touching = new HashSet<long>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        static int s_defer;
        static int s_frame;
        static bool s_inFrame;

        /// <summary>Set by Application.Quit: the host stops.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            s_inFrame = true;
            s_frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            // This clock also moves by the fixed frame time rather than by the wall clock Unity
            // reads. Like Unity's, it ignores timeScale.
            Time.realtimeSinceStartup += FrameTime;

            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.m_on && !b.m_started)
                {
                    b.m_started = true;
                    object result;
                    Call(b, "Start", new object[0], out result);
                    if (result is IEnumerator)
                    {
                        StartCoroutine(b, (IEnumerator)result);
                    }
                }
            }
            Message("Update");
            RunCoroutines(false);
            // The engine components, such as Rigidbody and AudioSource, step once per frame with
            // the frame's scaled deltaTime. Unity runs its physics in a separate fixed-timestep
            // loop that sends FixedUpdate, and this loop never sends FixedUpdate.
            foreach (Component c in s_components.ToArray())
            {
                if (!(c is MonoBehaviour) && IsOn(c))
                {
                    c.Tick();
                }
            }
            Physics2D.Triggers(s_touching);
            Message("LateUpdate");
            // Cameras render in the order their components were added. Unity sorts them by depth,
            // which this Camera does not have.
            foreach (Component c in s_components.ToArray())
            {
                Camera cam = c as Camera;
                if (cam != null && IsOn(cam))
                {
                    cam.Render();
                }
            }
            // OnGUI goes out once per frame here. Unity calls it at least for layout and for
            // repaint, and again for each input event, so GUI code that counts its calls behaves
            // differently.
            Message("OnGUI");
            GUI.EndFrame();
            RunCoroutines(true);
            // Destroyed objects are removed only after the cameras render and the end-of-frame
            // coroutines run. Unity removes them after the update loop, before rendering, so here
            // OnPreRender and OnPostRender still see objects destroyed this frame.
            foreach (KeyValuePair<Object, float> d in s_destroy.ToArray())
            {
                if (d.Value <= Time.time)
                {
                    s_destroy.Remove(d);
                    DestroyNow(d.Key);
                }
            }
            s_inFrame = false;
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !QuitRequested; i--)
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
            s_coroutines.Clear();
            s_assets.Clear();
            s_touching.Clear();
            Input.Clear();
            PlayerPrefs.Clear();
            Time.time = 0;
            Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            AudioListener.pause = false;
            GUIUtility.keyboardControl = 0;
            QuitRequested = false;
        }

        static void Message(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.m_on && b.m_started)
                {
                    Send(b, message);
                }
            }
        }

        /// <summary>Sends a message to every active script, as OnApplicationPause and OnLevelWasLoaded go.</summary>
        public static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.m_on)
                {
                    Send(b, message, arg);
                }
            }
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
        /// classes included, taking the arguments given or none. False when it has no such method.
        /// </summary>
        public static bool Send(Component c, string message, params object[] args)
        {
            object result;
            return Call(c, message, args, out result);
        }

        static bool Call(Component c, string message, object[] args, out object result)
        {
            result = null;
            MethodInfo m = Find(c.GetType(), message, args.Length);
            if (m == null && args.Length > 0)
            {
                m = Find(c.GetType(), message, 0);
                args = new object[0];
            }
            if (m == null)
            {
                return false;
            }
            try
            {
                result = m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        /// <summary>A script's exception is printed, as Unity logs it, and the frame goes on.</summary>
        static void LogException(Exception e)
        {
            // Only the first line of the stack trace is printed, where Unity's console keeps the
            // whole trace.
            string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + where);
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
            if (s_defer == 0)
            {
                Refresh(c);
            }
        }

        /// <summary>Brings each script of the object and its children in line with its active state.</summary>
        internal static void Refresh(GameObject go)
        {
            if (s_defer > 0 || go.m_asset)
            {
                return;
            }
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
                if (!active)
                {
                    s_coroutines.RemoveAll(r => r.m_owner == b);
                }
                Send(b, on ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>Builds objects whose scripts wake only once all are built, as a scene or a copy.</summary>
        internal static void Build(Action build)
        {
            int first = s_objects.Count;
            s_defer++;
            try
            {
                build();
            }
            finally
            {
                s_defer--;
            }
            foreach (GameObject go in s_objects.GetRange(first, s_objects.Count - first))
            {
                if (go.transform.m_parent == null)
                {
                    Refresh(go);
                }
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
                Component c = obj as Component;
                if (c == null)
                {
                    obj.m_destroyed = true;
                    return;
                }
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

        /// <summary>A scene load: every object not kept goes, as do the assets the old scene registered.</summary>
        internal static void Unload()
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                if (go.transform.m_parent == null && !go.m_keep)
                {
                    DestroyNow(go);
                }
            }
            s_assets.Clear();
        }

        internal static bool InFrame
        {
            get { return s_inFrame; }
        }

        // ---- Coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            s_coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.m_routine.MoveNext())
                {
                    Finish(c);
                    return;
                }
            }
            catch (Exception e)
            {
                LogException(e);
                Finish(c);
                return;
            }
            c.m_wait = c.m_routine.Current;
            c.m_frame = s_frame;
            WaitForSeconds seconds = c.m_wait as WaitForSeconds;
            if (seconds != null)
            {
                c.m_until = Time.time + seconds.m_seconds;
            }
            IEnumerator nested = c.m_wait as IEnumerator;
            if (nested != null)
            {
                c.m_wait = StartCoroutine(c.m_owner, nested);
            }
        }

        internal static void StopCoroutine(Coroutine c)
        {
            Finish(c);
        }

        static void Finish(Coroutine c)
        {
            c.m_done = true;
            s_coroutines.Remove(c);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (c.m_done || c.m_owner == null || !c.m_owner.gameObject.activeInHierarchy)
                {
                    s_coroutines.Remove(c);
                    continue;
                }
                object w = c.m_wait;
                bool ready;
                if (w is WaitForEndOfFrame)
                {
                    ready = endOfFrame;
                }
                else if (endOfFrame || c.m_frame == s_frame)
                {
                    ready = false;
                }
                else if (w is WaitForSeconds)
                {
                    ready = Time.time >= c.m_until - 1e-4f;
                }
                else if (w is Coroutine)
                {
                    ready = ((Coroutine)w).m_done;
                }
                else if (w is AsyncOperation)
                {
                    ready = ((AsyncOperation)w).isDone;
                }
                else
                {
                    ready = true;
                }
                if (ready)
                {
                    Step(c);
                }
            }
        }

        // ---- Copies and assets ----

        internal static Object Clone(Object original)
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : original as GameObject;
            if (source == null)
            {
                // An object that is neither a GameObject nor a component comes back as a new
                // instance from its parameterless constructor, with nothing copied, not even its
                // name. Unity's Instantiate copies such an object's data, for example a material's
                // values.
                return (Object)Activator.CreateInstance(original.GetType());
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = null;
            Build(() =>
            {
                copy = CloneTree(source, null, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component)
                    {
                        CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
                        ((Component)pair.Key).CopyTo((Component)pair.Value);
                    }
                }
            });
            return component != null ? map[component] : copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
            map[source] = copy;
            copy.m_activeSelf = source.m_activeSelf;
            copy.layer = source.layer;
            copy.tag = source.tag;
            copy.transform.m_parent = parent;
            if (parent != null)
            {
                parent.m_children.Add(copy.transform);
            }
            map[source.transform] = copy.transform;
            foreach (Component c in source.m_components)
            {
                if (!(c is Transform))
                {
                    map[c] = copy.Attach(c.GetType());
                }
            }
            foreach (Transform child in source.transform.m_children)
            {
                CloneTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        /// <summary>Copies what Unity serializes: public fields and [SerializeField] ones.</summary>
        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false);
                    object value;
                    if (serialized && TryCopy(f.GetValue(from), f.FieldType, map, out value))
                    {
                        f.SetValue(to, value);
                    }
                }
            }
        }

        static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            Object o = value as Object;
            if (value == null || value is string || type.IsPrimitive || type.IsEnum || (type.IsValueType && value.GetType() == type && !type.IsGenericType))
            {
                return true;
            }
            if (o != null)
            {
                Object mapped;
                copy = map.TryGetValue(o, out mapped) ? mapped : o;
                return true;
            }
            IList list = value as IList;
            if (list != null && (type.IsArray || type.IsGenericType))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList result = type.IsArray ? Array.CreateInstance(element, list.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < list.Count; i++)
                {
                    object item;
                    TryCopy(list[i], element, map, out item);
                    if (type.IsArray)
                    {
                        result[i] = item;
                    }
                    else
                    {
                        result.Add(item);
                    }
                }
                copy = result;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                copy = Activator.CreateInstance(type);
                CopyFields(value, copy, type, map);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The scene's part: makes a built hierarchy an asset, as a prefab: it is in no scene and
        /// its scripts never run; Instantiate makes live copies of it. With a path, Resources.Load
        /// finds it there while the scene runs.
        /// </summary>
        public static T Asset<T>(T asset, string path = null) where T : Object
        {
            GameObject go = asset as GameObject;
            if (go != null)
            {
                MarkAsset(go);
            }
            if (path != null)
            {
                s_assets[path] = asset;
            }
            return asset;
        }

        static void MarkAsset(GameObject go)
        {
            go.m_asset = true;
            s_objects.Remove(go);
            foreach (Component c in go.m_components)
            {
                s_components.Remove(c);
            }
            foreach (Transform child in go.transform.m_children)
            {
                MarkAsset(child.gameObject);
            }
        }

        internal static Object RegisteredAsset(string path)
        {
            Object asset;
            s_assets.TryGetValue(path, out asset);
            return asset;
        }

        // ---- Finding objects ----

        /// <summary>The object of that name, or at that path when the name holds a '/'; the active ones only, or all.</summary>
        public static GameObject Find(string path, bool activeOnly = false)
        {
            string[] parts = path.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in s_objects)
            {
                if (go.name != parts[0] || (parts.Length > 1 && go.transform.m_parent != null) || (activeOnly && !go.activeInHierarchy))
                {
                    continue;
                }
                Transform found = parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
                if (found != null && (!activeOnly || found.gameObject.activeInHierarchy))
                {
                    return found.gameObject;
                }
            }
            return null;
        }

        /// <summary>The live components of that type.</summary>
        public static List<T> All<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (Component c in s_components)
            {
                if (c is T && !c.m_destroyed)
                {
                    list.Add((T)c);
                }
            }
            return list;
        }

        // ---- The host's input ----

        /// <summary>True while the host presses a UI object.</summary>
        public static bool PressingUI
        {
            get { return EventSystems.EventSystem.s_pointerOverUI; }
        }

        /// <summary>A UI click on the active object: a UGUI Button's onClick, else its OnClick message; one frame runs.</summary>
        public static void Press(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                throw new InvalidOperationException(go.name + " is not active");
            }
            EventSystems.EventSystem.s_pointerOverUI = true;
            UI.Button button = go.GetComponent<UI.Button>();
            if (button != null)
            {
                button.onClick.Invoke();
            }
            else
            {
                go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            }
            Frame();
            EventSystems.EventSystem.s_pointerOverUI = false;
        }

        /// <summary>One frame with the fingers (the mouse at the first) pressed, moved or lifted at these screen points.</summary>
        public static void Touch(TouchPhase phase, params Vector2[] points)
        {
            Input.Pointer(phase, points);
        }

        /// <summary>One frame whose OnGUI gets the request: a button's text, a screen point, or a label and a value.</summary>
        public static void Gui(string request)
        {
            GUI.Ask(request);
            Frame();
        }

        /// <summary>One frame with the key pressed.</summary>
        public static void Key(KeyCode key)
        {
            Input.Key(key);
        }

        // ---- The host's dump ----

        /// <summary>What the object shows: active, position, scale, rotation and each component.</summary>
        public static string Dump(GameObject go)
        {
            StringBuilder sb = new StringBuilder();
            Transform t = go.transform;
            sb.AppendFormat("{0}: active {1} (self {2}) position {3} scale {4} rotation {5} layer {6}", go.name, go.activeInHierarchy, go.activeSelf,
                t.position, t.localScale, t.localEulerAngles, go.layer);
            foreach (Component c in go.m_components)
            {
                string text = c is MonoBehaviour ? DescribeScript(c) : c.Describe();
                if (text != null)
                {
                    sb.Append("\n  ").Append(c.GetType().Name).Append(": ").Append(text);
                }
            }
            if (t.m_children.Count > 0)
            {
                sb.Append("\n  children:");
                foreach (Transform child in t.m_children)
                {
                    sb.Append(' ').Append(child.name).Append(child.gameObject.activeSelf ? " " : " inactive ").Append(child.position);
                }
            }
            return sb.ToString();
        }

        static string DescribeScript(Component c)
        {
            Behaviour b = (Behaviour)c;
            return (b.enabled ? "" : "disabled ") + Describe(c, 0);
        }

        /// <summary>The script's public fields and auto-properties; plain objects in them one level down.</summary>
        static string Describe(object o, int depth)
        {
            List<string> parts = new List<string>();
            for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool auto = f.Name.EndsWith(">k__BackingField");
                    if (!(o is Component) || f.IsPublic || auto)
                    {
                        parts.Add((auto ? f.Name.Substring(1, f.Name.IndexOf('>') - 1) : f.Name) + "=" + Value(f.GetValue(o), depth));
                    }
                }
            }
            return string.Join(" ", parts);
        }

        static string Value(object v, int depth)
        {
            if (v == null || (v is Object && (Object)v == null))
            {
                return "null";
            }
            if (v is Material)
            {
                return ((Material)v).name + ((Material)v).Values();
            }
            if (v is Object)
            {
                return ((Object)v).name;
            }
            if (v is float)
            {
                return ((float)v).ToString("0.###", CultureInfo.InvariantCulture);
            }
            if (v is string || v.GetType().IsPrimitive || v.GetType().IsEnum || v.GetType().IsValueType)
            {
                return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
            if (v is ICollection)
            {
                return "[" + ((ICollection)v).Count + "]";
            }
            if (v is Delegate || depth > 1)
            {
                return v.GetType().Name;
            }
            return "{" + Describe(v, depth + 1) + "}";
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
            // This is always true here. In Unity it is true only in the editor and in development
            // builds.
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

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_routine;
        internal object m_wait;
        internal int m_frame;
        internal float m_until;
        internal bool m_done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_routine = routine;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
