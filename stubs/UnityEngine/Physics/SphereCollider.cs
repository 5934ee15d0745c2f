// Stand-in for the Unity engine: UnityEngine.SphereCollider. Holds its sphere in local space (kept in a copy, as the
// engine serializes it).
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        [field: SerializeField]
        public Vector3 center { get; set; }
        [field: SerializeField]
        public float radius { get; set; } = 0.5f;

        /// <summary>The world box around the sphere, its radius scaled by the largest scale axis.</summary>
        internal override bool WorldBounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            Vector3 c = transform.TransformPoint(center);
            min = c - new Vector3(r, r, r);
            max = c + new Vector3(r, r, r);
            return true;
        }
    }
}
