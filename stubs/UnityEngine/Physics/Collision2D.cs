// Stand-in for the Unity engine: UnityEngine.Collision2D, what OnCollisionEnter2D receives. Nothing collides here: the
// player or a test builds one and sends it.
namespace UnityEngine
{
    public class Collision2D
    {
        public Collision2D(Collider2D collider, Collider2D otherCollider, Vector2 relativeVelocity)
        {
            this.collider = collider;
            this.otherCollider = otherCollider;
            this.relativeVelocity = relativeVelocity;
        }

        /// <summary>The other object's collider.</summary>
        public Collider2D collider { get; }

        /// <summary>This object's collider.</summary>
        public Collider2D otherCollider { get; }

        public Vector2 relativeVelocity { get; }
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody2D rigidbody => collider != null ? collider.attachedRigidbody : null;
    }
}
