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
        /// <summary>Whether the world point, z aside, is inside the collider.</summary>
        public virtual bool OverlapPoint(Vector2 point)
        {
            return false;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 local = transform.InverseTransformPoint(point);
            local.z = 0;
            Vector3 c = local - (Vector3)offset;
            return System.Math.Abs(c.x) <= size.x / 2 && System.Math.Abs(c.y) <= size.y / 2;
        }
    }
}
