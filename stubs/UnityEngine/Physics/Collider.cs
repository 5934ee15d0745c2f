// Stand-in for the Unity engine: UnityEngine.Collider. Holds its settings; the physics step (Physics.cs) finds its
// contacts from its world bounds.
namespace UnityEngine
{
    public class Collider : Component
    {
        [field: SerializeField]
        public bool enabled { get; set; } = true;
        [field: SerializeField]
        public bool isTrigger { get; set; }

        /// <summary>The rigidbody on this object or the nearest parent, as in the engine.</summary>
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        /// <summary>The corners of the box in world space that holds the shape; false for a collider of no shape.</summary>
        internal virtual bool WorldBounds(out Vector3 min, out Vector3 max)
        {
            min = max = Vector3.zero;
            return false;
        }
    }
}
