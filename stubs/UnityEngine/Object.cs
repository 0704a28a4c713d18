// Stand-in for the Unity engine's object model: Object (with Unity's fake null), GameObject,
// Component, Behaviour and MonoBehaviour. The life cycle they go through is run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextID;
        readonly int m_instanceID = ++s_nextID;
        internal bool m_destroyed;
        string m_name = "";

        public virtual string name
        {
            // Reading the name of a destroyed object still works in this stub, while Unity throws
            // a MissingReferenceException there.
            get { return m_name; }
            set { m_name = value; }
        }

        public int GetInstanceID()
        {
            return m_instanceID;
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return m_instanceID;
        }

        public override string ToString()
        {
            // Gives the short type name, as in "Player (GameObject)"; Unity puts the full name
            // with its namespace there, as in "Player (UnityEngine.GameObject)".
            return name + " (" + GetType().Name + ")";
        }

        public static void Destroy(Object obj, float t = 0)
        {
            Engine.Destroy(obj, t);
        }

        /// <summary>The first live component of that type in the scene.</summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (Component c in Engine.All<Component>())
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>Keeps the object's root, with its children, when another scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Component c = target as Component;
            GameObject go = c != null ? c.gameObject : (GameObject)target;
            go.transform.root.gameObject.m_keep = true;
        }

        /// <summary>
        /// A copy of the object with its children and their components; the copied fields that
        /// point inside the copied hierarchy point at the copies.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return Engine.Clone(original);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Clone(original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Engine.Clone(original);
            Component c = copy as Component;
            Transform t = c != null ? c.transform : ((GameObject)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_keep;
        internal bool m_asset;

        public int layer;
        public string tag = "Untagged";

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.Created(this);
            m_components.Add(new Transform { m_gameObject = this });
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public GameObject() : this("New Game Object")
        {
        }

        public Transform transform
        {
            get { return (Transform)m_components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform p = transform.m_parent;
                return m_activeSelf && (p == null || p.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf != value)
            {
                m_activeSelf = value;
                Engine.Refresh(this);
            }
        }

        /// <summary>The active object of that name, or at that path when the name holds a '/'.</summary>
        public static GameObject Find(string name)
        {
            return Engine.Find(name, true);
        }

        public Component AddComponent(Type type)
        {
            // This stub adds only the first type each RequireComponent names, while Unity adds
            // every type the attribute lists.
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.m_Type0) == null)
                {
                    AddComponent(r.m_Type0);
                }
            }
            return Attach(type);
        }

        internal Component Attach(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.m_gameObject = this;
            m_components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Collider2D collider2D
        {
            get { return GetComponent<Collider2D>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        /// <summary>Calls the method of that name on every script of the object.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            // There is no check of whether the object is active, so this stub delivers to the
            // scripts of an inactive object, while Unity sends no message to an inactive object.
            foreach (Component c in m_components.ToArray())
            {
                if (c is MonoBehaviour && !c.m_destroyed)
                {
                    received |= Engine.Send(c, methodName, value == null ? new object[0] : new[] { value });
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public void SendMessage(string methodName)
        {
            m_gameObject.SendMessage(methodName);
        }

        /// <summary>The components of that type on the object and its children, inactive ones included.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            // Unity's GetComponentsInChildren<T>() without arguments leaves out components on
            // inactive objects, while this stub takes them as well.
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found)
        {
            foreach (Component c in t.gameObject.m_components)
            {
                if (c is T && !c.m_destroyed)
                {
                    found.Add((T)(object)c);
                }
            }
            foreach (Transform child in t.m_children)
            {
                Collect(child, found);
            }
        }

        public ParticleSystem particleSystem
        {
            get { return GetComponent<ParticleSystem>(); }
        }

        public Collider2D collider2D
        {
            get { return GetComponent<Collider2D>(); }
        }

        /// <summary>What the host's dump shows of this component; null shows nothing.</summary>
        internal virtual string Describe()
        {
            return null;
        }

        /// <summary>Copies the engine component's own state into its copy made by Instantiate.</summary>
        internal virtual void CopyTo(Component copy)
        {
        }

        /// <summary>Engine components advance here once a frame, after the scripts' Update.</summary>
        internal virtual void Tick()
        {
        }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled != value)
                {
                    m_enabled = value;
                    Engine.Refresh(m_gameObject);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awake;
        internal bool m_on;
        internal bool m_started;

        readonly Dictionary<string, Coroutine> m_invokes = new Dictionary<string, Coroutine>();

        /// <summary>Runs the routine up to its first yield now, and on from there as it asks.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        /// <summary>Calls the method of that name the given seconds of game time from now.</summary>
        public void Invoke(string methodName, float time)
        {
            // Here a second Invoke of the same name replaces the pending one, so the method runs
            // once, while Unity keeps both pending and calls the method twice.
            CancelInvoke(methodName);
            m_invokes[methodName] = Engine.StartCoroutine(this, Later(methodName, time));
        }

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            Coroutine c;
            return m_invokes.TryGetValue(methodName, out c) && !c.m_done;
        }

        public void CancelInvoke(string methodName)
        {
            Coroutine c;
            if (m_invokes.TryGetValue(methodName, out c))
            {
                Engine.StopCoroutine(c);
                m_invokes.Remove(methodName);
            }
        }
    }
}
