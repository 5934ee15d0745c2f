// Stand-in for the Unity engine: UnityEngine.Rigidbody. Simulates nothing: it holds its settings and velocity, and a
// force changes the velocity as one physics step would, unless the body is kinematic.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    public class Rigidbody : Component
    {
        private float m_Mass = 1f;

        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float drag { get; set; }

        public float mass
        {
            get { return m_Mass; }
            set { m_Mass = Mathf.Max(value, 1e-7f); }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic)
            {
                return;
            }
            switch (mode)
            {
                case ForceMode.Force:
                    velocity += force * (Time.fixedDeltaTime / mass);
                    break;
                case ForceMode.Acceleration:
                    velocity += force * Time.fixedDeltaTime;
                    break;
                case ForceMode.Impulse:
                    velocity += force * (1f / mass);
                    break;
                case ForceMode.VelocityChange:
                    velocity += force;
                    break;
            }
        }
    }
}
