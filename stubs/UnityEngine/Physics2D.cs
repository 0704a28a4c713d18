// Stand-in for the Unity engine's 2D physics: a Rigidbody2D is pushed by forces and moves by its
// velocity each frame (there is no gravity, drag or contact); 2D colliders answer whether a point
// is inside them.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        Vector2 m_force;

        public float mass = 1;
        public Vector2 velocity;

        /// <summary>The force acts over the next step: velocity grows by force / mass times the step.</summary>
        public void AddForce(Vector2 force)
        {
            m_force = m_force + force;
        }

        internal override void Tick()
        {
            velocity = velocity + m_force * (Time.deltaTime / mass);
            m_force = new Vector2(0, 0);
            transform.position = transform.position + (Vector3)(velocity * Time.deltaTime);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        /// <summary>Whether the world point, z aside, is inside the collider.</summary>
        public virtual bool OverlapPoint(Vector2 point)
        {
            return false;
        }

        /// <summary>The collider's box in the world, z aside.</summary>
        internal virtual Rect Bounds
        {
            get { return new Rect(); }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        public Vector2 offset;

        float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * System.Math.Max(System.Math.Abs(s.x), System.Math.Abs(s.y));
            }
        }

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 c = transform.TransformPoint(offset);
            return Vector2.Distance(c, point) <= WorldRadius;
        }

        internal override Rect Bounds
        {
            get
            {
                Vector3 c = transform.TransformPoint(offset);
                float r = WorldRadius;
                return new Rect(c.x - r, c.y - r, 2 * r, 2 * r);
            }
        }
    }

    public static class Physics2D
    {
        /// <summary>The enabled collider of an active object under the point, the nearest to the camera (least z) first.</summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D found = null;
            foreach (Collider2D c in Engine.All<Collider2D>())
            {
                if (c.enabled && c.gameObject.activeInHierarchy && c.OverlapPoint(point) && (found == null || c.transform.position.z <= found.transform.position.z))
                {
                    found = c;
                }
            }
            return found;
        }

        /// <summary>
        /// The step's trigger messages: OnTriggerEnter2D to both objects when two colliders, one a
        /// trigger and one with a Rigidbody2D on its object, begin to overlap.
        /// </summary>
        internal static void Triggers(System.Collections.Generic.HashSet<long> touching)
        {
            System.Collections.Generic.List<Collider2D> all = Engine.All<Collider2D>();
            System.Collections.Generic.HashSet<long> now = new System.Collections.Generic.HashSet<long>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i];
                    Collider2D b = all[j];
                    if (!(a.isTrigger || b.isTrigger) || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)
                        || !a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
                    {
                        continue;
                    }
                    Rect ra = a.Bounds;
                    Rect rb = b.Bounds;
                    if (ra.x <= rb.x + rb.width && rb.x <= ra.x + ra.width && ra.y <= rb.y + rb.height && rb.y <= ra.y + ra.height)
                    {
                        long pair = (long)a.GetInstanceID() << 32 | (uint)b.GetInstanceID();
                        now.Add(pair);
                        if (!touching.Contains(pair))
                        {
                            a.gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
                            b.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 local = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
            Vector3 c = local - (Vector3)offset;
            return System.Math.Abs(c.x) <= size.x / 2 && System.Math.Abs(c.y) <= size.y / 2;
        }

        internal override Rect Bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 c = transform.TransformPoint(offset);
                float w = System.Math.Abs(size.x * s.x);
                float h = System.Math.Abs(size.y * s.y);
                return new Rect(c.x - w / 2, c.y - h / 2, w, h);
            }
        }
    }
}
