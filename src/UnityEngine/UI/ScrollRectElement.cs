namespace UnityEngine.UI
{
    /// <summary>
    /// A row (or cell) of an OptimizedVerticalScrollRect. Its pool makes copies of one template,
    /// binds them to the items in view and fills them.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRectElement : RalroRoBehaviour
    {
        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        protected virtual void Start()
        {
        }
    }
}
