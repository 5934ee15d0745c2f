// Stand-in for the Unity engine's UI: UnityEngine.EventSystems.RaycastResult, one UI hit under a pointer.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject;
        public float distance;
        public int index;
        public int depth;
        public int sortingOrder;
        public Vector2 screenPosition;

        /// <summary>
        /// Unity's check also needs a raycaster module, which this stub lacks.
        /// </summary>
        public bool isValid => gameObject != null;

        public void Clear()
        {
            gameObject = null;
            distance = 0f;
            index = 0;
            depth = 0;
            sortingOrder = 0;
            screenPosition = Vector2.zero;
        }

        public override string ToString()
        {
            return "Name: " + gameObject + "\nsortingOrder: " + sortingOrder + "\ndepth: " + depth;
        }
    }
}
