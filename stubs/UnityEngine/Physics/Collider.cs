// Stand-in for the Unity engine: UnityEngine.Collider. Detects nothing; holds its settings.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>The rigidbody on this object or the nearest parent, as in the engine.</summary>
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }
}
