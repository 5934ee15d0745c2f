// Stand-in for the Unity engine: UnityEngine.Rigidbody2D. Simulates nothing: it holds its settings and velocity, and
// a force changes the velocity as one physics step would, unless the body is kinematic.
namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }

    public class Rigidbody2D : Component
    {
        private float m_Mass = 1f;

        public Vector2 velocity { get; set; }
        public bool isKinematic { get; set; }

        public float mass
        {
            get { return m_Mass; }
            set { m_Mass = Mathf.Max(value, 1e-4f); }
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (isKinematic)
            {
                return;
            }
            float scale = mode == ForceMode2D.Impulse ? 1f / mass : Time.fixedDeltaTime / mass;
            velocity += force * scale;
        }
    }
}
