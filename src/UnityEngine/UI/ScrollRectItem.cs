using System;

namespace UnityEngine.UI
{
    /// <summary>
    /// One entry of an OptimizedVerticalScrollRect: the data it shows, the pool that draws it, the
    /// distance of its centre from the start of the list, and the element drawing it while it is
    /// in view.
    /// </summary>
    [Serializable]
    public class ScrollRectItem
    {
        public object item;
        public int PoolIndex;
        public float Position;
        [NonSerialized] public ScrollRectElement Element;
    }
}
