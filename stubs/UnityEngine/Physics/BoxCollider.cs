// Stand-in for the Unity engine: UnityEngine.BoxCollider. Holds its box in local space (kept in a copy, as the engine
// serializes it).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        [field: SerializeField]
        public Vector3 center { get; set; }
        [field: SerializeField]
        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>The world box around the eight corners of the turned, scaled box.</summary>
        internal override bool WorldBounds(out Vector3 min, out Vector3 max)
        {
            min = max = transform.TransformPoint(center - size * 0.5f);
            for (int i = 1; i < 8; i++)
            {
                Vector3 corner = new Vector3((i & 1) != 0 ? 0.5f : -0.5f, (i & 2) != 0 ? 0.5f : -0.5f, (i & 4) != 0 ? 0.5f : -0.5f);
                Vector3 p = transform.TransformPoint(center + Vector3.Scale(size, corner));
                min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
            }
            return true;
        }
    }
}
