// Stand-in for the Unity engine's cameras and 3D physics: orthographic and perspective
// projection between the screen and the world, the render events around each camera's render
// (nothing is drawn), and Physics.Raycast against box and sphere colliders. Also Screen, GL,
// LayerMask and Renderer.
using System;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width
        {
            get { return 1024; }
        }

        public static int height
        {
            get { return 768; }
        }
    }

    public static class GL
    {
        public static bool invertCulling;
    }

    public static class LayerMask
    {
        static readonly string[] s_layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "CenterCamera" };

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(s_layers, layerName);
        }
    }

    public class Shader : Object
    {
        /// <summary>The shader of that name; all are blank here.</summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    /// <summary>The values a shader is given, kept by name.</summary>
    public class Material : Object
    {
        internal readonly System.Collections.Generic.SortedDictionary<string, object> m_values = new System.Collections.Generic.SortedDictionary<string, object>();

        public Material(Shader shader)
        {
            name = shader.name;
        }

        /// <summary>A copy with the same values, as a renderer's own material.</summary>
        internal Material(Material source)
        {
            name = source.name;
            foreach (System.Collections.Generic.KeyValuePair<string, object> v in source.m_values)
            {
                m_values[v.Key] = v.Value;
            }
        }

        public void SetTexture(string name, Texture value)
        {
            m_values[name] = value;
        }

        /// <summary>The values, as the host's dump shows them.</summary>
        internal string Values()
        {
            string text = "";
            foreach (System.Collections.Generic.KeyValuePair<string, object> v in m_values)
            {
                object value = v.Value is Object ? ((Object)v.Value).name : v.Value;
                text += " " + v.Key + "=" + (value is float ? ((float)value).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) : value);
            }
            return text;
        }

        public void SetFloat(string name, float value)
        {
            m_values[name] = value;
        }

        public void SetVector(string name, Vector4 value)
        {
            m_values[name] = value;
        }
    }

    public class Renderer : Component
    {
        Material m_material;

        public bool enabled = true;

        bool m_own;

        /// <summary>The renderer's own material: a material set here is copied on first use, so that changes to it stay this renderer's.</summary>
        public Material material
        {
            get
            {
                if (!m_own)
                {
                    m_material = m_material == null ? new Material(Shader.Find("Default")) : new Material(m_material);
                    m_own = true;
                }
                return m_material;
            }
            set
            {
                m_material = value;
                m_own = false;
            }
        }

        internal override string Describe()
        {
            return (enabled ? "shown" : "hidden") + (m_material != null ? m_material.Values() : "");
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public class Camera : Behaviour
    {
        bool m_renderedInverted;

        public bool orthographic;
        public float orthographicSize = 5;
        const float fieldOfView = 60;
        const float nearClipPlane = 0.3f;
        public Rect rect = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture;
        /// <summary>The layers the camera shows, a bit each.</summary>
        public int cullingMask = -1;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.All<Camera>())
                {
                    if (c.gameObject.tag == "MainCamera" && c.enabled && c.gameObject.activeInHierarchy)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        /// <summary>Width over height of the camera's part of the screen.</summary>
        public float aspect
        {
            get { return rect.width * Screen.width / (rect.height * Screen.height); }
        }

        /// <summary>The viewport point (-1..1 across the camera's rect) of a screen point.</summary>
        Vector2 Viewport(Vector3 p)
        {
            return new Vector2((p.x / Screen.width - rect.x) / rect.width * 2 - 1, (p.y / Screen.height - rect.y) / rect.height * 2 - 1);
        }

        /// <summary>Half the height of the view at this distance from the camera.</summary>
        float HalfHeight(float distance)
        {
            return orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * Math.PI / 360);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 v = Viewport(position);
            float h = HalfHeight(position.z);
            Vector3 local = new Vector3(v.x * h * aspect, v.y * h, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(local.z);
            float vx = local.x / (h * aspect);
            float vy = local.y / h;
            return new Vector3(((vx + 1) / 2 * rect.width + rect.x) * Screen.width, ((vy + 1) / 2 * rect.height + rect.y) * Screen.height, local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(near, orthographic ? transform.rotation * Vector3.forward : near - transform.position);
        }

        /// <summary>The render: OnPreRender and OnPostRender on the camera's object around it.</summary>
        public void Render()
        {
            gameObject.SendMessage("OnPreRender", null, SendMessageOptions.DontRequireReceiver);
            m_renderedInverted = GL.invertCulling;
            gameObject.SendMessage("OnPostRender", null, SendMessageOptions.DontRequireReceiver);
        }

        internal override string Describe()
        {
            return string.Format("{0} {1:0.###} rect {2} rendered with {3} culling", orthographic ? "orthographic size" : "perspective field of view",
                orthographic ? orthographicSize : fieldOfView, rect, m_renderedInverted ? "inverted" : "normal");
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>The distance along the ray where it enters the collider, or -1.</summary>
        internal virtual float Hit(Ray ray)
        {
            return -1;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override float Hit(Ray ray)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            Vector3 m = ray.origin - transform.TransformPoint(center);
            float b = m.x * ray.direction.x + m.y * ray.direction.y + m.z * ray.direction.z;
            float c = m.x * m.x + m.y * m.y + m.z * m.z - r * r;
            float d = b * b - c;
            if (d < 0 || (c > 0 && b > 0))
            {
                return -1;
            }
            return Math.Max(-b - (float)Math.Sqrt(d), 0);
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64
    }

    /// <summary>Pushed by forces, it moves by its velocity each frame, the frozen axes aside; gravity pulls it when it uses it.</summary>
    public class Rigidbody : Component
    {
        Vector3 m_force;

        public float mass = 1;
        public Vector3 velocity;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;

        /// <summary>The force acts over the next step: velocity grows by force / mass times the step.</summary>
        public void AddForce(Vector3 force)
        {
            m_force = m_force + force;
        }

        /// <summary>A push away from the point, falling off to nothing at the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 d = transform.position - explosionPosition;
            if (d.magnitude < explosionRadius)
            {
                AddForce(d.normalized * explosionForce * (1 - d.magnitude / explosionRadius));
            }
        }

        internal override void Tick()
        {
            velocity = velocity + m_force * (Time.deltaTime / mass) + (useGravity ? new Vector3(0, -9.81f, 0) * Time.deltaTime : Vector3.zero);
            m_force = Vector3.zero;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            transform.position = transform.position + velocity * Time.deltaTime;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override float Hit(Ray ray)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z };
            float[] ds = { d.x, d.y, d.z };
            float[] half = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-7f)
                {
                    if (Math.Abs(os[i]) > half[i])
                    {
                        return -1;
                    }
                    continue;
                }
                float t1 = (-half[i] - os[i]) / ds[i];
                float t2 = (half[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && far >= 0 ? Math.Max(near, 0) : -1;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider of an active object that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (Collider c in Engine.All<Collider>())
            {
                float t = c.enabled && c.gameObject.activeInHierarchy ? c.Hit(ray) : -1;
                if (t >= 0 && t < best)
                {
                    best = t;
                    hitInfo.collider = c;
                    hitInfo.distance = t;
                    hitInfo.point = ray.origin + ray.direction * t;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
