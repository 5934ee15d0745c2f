using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Pool of one kind of element of an OptimizedVerticalScrollRect: copies of Template made as
    /// they are needed, bound to the pool's items while those are in view and given back when they
    /// leave it. Fill draws an item's data into the element bound to it. Container holds the
    /// elements in use.
    /// </summary>
    public class ScrollRectElementBasePool<T> : RalroRoBehaviour, IScrollRectElementBasePool where T : ScrollRectElement
    {
        public T Template;

        /// <summary>
        /// Binds every item, in view or not.
        /// </summary>
        public bool ForceAll;

        public Action<ScrollRectItem, ScrollRectElement> Fill;

        [NonSerialized] public List<T> Container = new List<T>();

        readonly Stack<T> free = new Stack<T>();
        OptimizedVerticalScrollRect scrollRect;
        float topLine, bottomLine, leftLine, rightLine;
        int topIndex = -1, bottomIndex = -1;

        /// <summary>
        /// The template is saved inactive, so only its copies show.
        /// </summary>
        public override void EditorSetup()
        {
            base.EditorSetup();
            Template.gameObject.SetActive(false);
        }

        public float TopLine { get { return topLine; } }
        public float BottomLine { get { return bottomLine; } }
        public float LeftLine { get { return leftLine; } }
        public float RightLine { get { return rightLine; } }
        public int TopIndex { get { return topIndex; } }
        public int BottomIndex { get { return bottomIndex; } }
        public float DefaultHeight { get { return Template.rectTransform.rect.height; } }
        public float DefaultWidth { get { return Template.rectTransform.rect.width; } }
        public bool ForceCalculate { get { return ForceAll; } }

        /// <summary>
        /// Whether the item whose centre lies at position along the list overlaps the view (all:
        /// whatever its place).
        /// </summary>
        public bool NeedElemOnBottom(ScrollRectItem item, int i, float position, bool horizontal, bool all = false)
        {
            if (all)
                return true;
            if (horizontal)
                return position + DefaultWidth * 0.5f >= leftLine && position - DefaultWidth * 0.5f <= rightLine;
            return position + DefaultHeight * 0.5f >= bottomLine && position - DefaultHeight * 0.5f <= topLine;
        }

        /// <summary>
        /// Binds and places an element for each of the pool's items in view, gives back the
        /// elements of the items that left it, and notes the first and last item in view.
        /// </summary>
        public virtual void OnScroll(OptimizedVerticalScrollRect SRect)
        {
            scrollRect = SRect;
            Vector3 min, max;
            SRect.ViewInContent(out min, out max);
            leftLine = min.x;
            rightLine = max.x;
            bottomLine = min.y;
            topLine = max.y;

            topIndex = -1;
            bottomIndex = -1;
            int poolIndex = SRect.pools.IndexOf(this);
            bool horizontal = SRect.IsHorizontal;
            for (int i = 0; i < SRect.Container.Count; i++)
            {
                ScrollRectItem item = SRect.Container[i];
                if (item.PoolIndex != poolIndex)
                    continue;
                Vector3 position = SRect.ItemPosition(item);
                if (NeedElemOnBottom(item, i, horizontal ? position.x : position.y, horizontal, ForceCalculate))
                {
                    if (topIndex < 0)
                        topIndex = i;
                    bottomIndex = i;
                    if (item.Element == null)
                        Bind(item, SRect.content);
                    item.Element.transform.localPosition = position;
                }
                else if (item.Element != null)
                {
                    Release(item);
                }
            }
        }

        /// <summary>
        /// Takes every element back.
        /// </summary>
        public void ResetPool()
        {
            if (scrollRect == null)
                return;
            foreach (ScrollRectItem item in scrollRect.Container)
            {
                if (Container.Contains(item.Element as T))
                    Release(item);
            }
        }

        /// <summary>
        /// Fills every bound element again from its item.
        /// </summary>
        public void RefreshFills()
        {
            if (scrollRect == null)
                return;
            foreach (ScrollRectItem item in scrollRect.Container)
            {
                if (Container.Contains(item.Element as T))
                    Fill(item, item.Element);
            }
        }

        void Bind(ScrollRectItem item, Transform parent)
        {
            T element = free.Count > 0 ? free.Pop() : Instantiate(Template, parent);
            element.gameObject.SetActive(true);
            item.Element = element;
            Container.Add(element);
            Fill(item, element);
        }

        void Release(ScrollRectItem item)
        {
            T element = (T)item.Element;
            item.Element = null;
            Container.Remove(element);
            element.gameObject.SetActive(false);
            free.Push(element);
        }
    }
}
