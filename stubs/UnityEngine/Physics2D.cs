// Stand-in for the Unity engine's 2D physics: a Rigidbody2D is pushed by forces and moves by its
// velocity each frame; there is no gravity, drag or contact.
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
}
