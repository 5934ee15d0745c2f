// Stand-in for the Unity engine: UnityEngine.Collider2D. Detects nothing; holds its settings.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        /// <summary>The 2D rigidbody on this object or the nearest parent, as in the engine.</summary>
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
    }
}
