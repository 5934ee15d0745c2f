using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Scroll rect over a long list that draws only the items in view: each item names one of the
    /// pools, and the pools bind their recycled elements to the items that come into view as the
    /// content moves. The list runs down the content, or along it when only horizontal is set.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class OptimizedVerticalScrollRect : ScrollRect, IEditorSetup
    {
        public List<IScrollRectElementBasePool> pools = new List<IScrollRectElementBasePool>();

        public List<ScrollRectItem> Container = new List<ScrollRectItem>();

        /// <summary>
        /// Whether a drag moves the list; StrikerScrollRect also leaves a drag that starts on a
        /// dragable list to it.
        /// </summary>
        public bool Dragable = true;

        float length;

        public bool IsHorizontal
        {
            get { return horizontal && !vertical; }
        }

        /// <summary>
        /// What the editor saves: the child "Content" that the list moves.
        /// </summary>
        public void EditorSetup()
        {
            if (content != null)
                return;
            Transform child = transform.Find("Content");
            if (child == null)
            {
                child = new GameObject("Content").transform;
                child.SetParent(transform, false);
            }
            content = child.gameObject.GetComponent<RectTransform>();
            if (content == null)
            {
                content = child.gameObject.AddComponent<RectTransform>();
            }
        }

        protected override void Awake()
        {
            base.Awake();
            onValueChanged.AddListener(p => CalculateNeeds(false));
        }

        /// <summary>
        /// Starts a new list: the pools take their elements back, then items and pools are cleared.
        /// </summary>
        public void Setup()
        {
            for (int i = 0; i < pools.Count; i++)
                pools[i].ResetPool();
            pools.Clear();
            Container.Clear();
            length = 0;
        }

        /// <summary>
        /// Appends an item drawn by the pool at poolIndex, one default element size further on.
        /// </summary>
        public void AddElement(object item, int poolIndex)
        {
            float size = IsHorizontal ? pools[poolIndex].DefaultWidth : pools[poolIndex].DefaultHeight;
            Container.Add(new ScrollRectItem { item = item, PoolIndex = poolIndex, Position = length + size * 0.5f });
            length += size;
        }

        /// <summary>
        /// The list is complete: the content starts at the top (or left) of the view and the items
        /// in view get their elements.
        /// </summary>
        public void Finish()
        {
            SetLength();
            if (IsHorizontal)
                horizontalNormalizedPosition = 0;
            else
                verticalNormalizedPosition = 1;
            CalculateNeeds(false);
        }

        /// <summary>
        /// Sizes the content to the items and has every pool bind the items in view; with force,
        /// the elements already bound are filled again first, for items whose data has changed.
        /// </summary>
        public void CalculateNeeds(bool force)
        {
            SetLength();
            for (int i = 0; i < pools.Count; i++)
            {
                if (force)
                    pools[i].RefreshFills();
                pools[i].OnScroll(this);
            }
        }

        /// <summary>
        /// Moves the content so the index-th item of the pool sits in the middle of the view.
        /// </summary>
        public void ScrollToCenter(int poolIndex, int index)
        {
            List<ScrollRectItem> items = Container.FindAll(c => c.PoolIndex == poolIndex);
            ScrollRectItem target = items[Mathf.Clamp(index, 0, items.Count - 1)];

            Vector3 itemCenter = content.TransformPoint(ItemPosition(target));
            Vector3 viewCenter = viewRect.TransformPoint(viewRect.rect.center);
            Vector3 offset = viewCenter - itemCenter;
            if (IsHorizontal)
                offset.y = 0;
            else
                offset.x = 0;
            offset.z = 0;
            content.position = content.position + offset;
            StopMovement();
            CalculateNeeds(false);
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            if (!Dragable)
                return;
            base.OnBeginDrag(eventData);
        }

        /// <summary>
        /// Where an item's centre lies in the content: down from its top edge, or right from its
        /// left edge.
        /// </summary>
        public Vector3 ItemPosition(ScrollRectItem item)
        {
            Rect r = content.rect;
            return IsHorizontal ? new Vector3(r.xMin + item.Position, r.center.y, 0) : new Vector3(r.center.x, r.yMax - item.Position, 0);
        }

        /// <summary>
        /// The view's corners in the content's space: bottom-left and top-right.
        /// </summary>
        public void ViewInContent(out Vector3 min, out Vector3 max)
        {
            Vector3[] corners = new Vector3[4];
            ((RectTransform)viewRect).GetWorldCorners(corners);
            min = content.InverseTransformPoint(corners[0]);
            max = content.InverseTransformPoint(corners[2]);
        }

        /// <summary>
        /// Gives the content the length of the items, keeping its start edge where it is.
        /// </summary>
        void SetLength()
        {
            Vector2 size = content.sizeDelta;
            Vector2 pivot = content.pivot;
            if (IsHorizontal)
            {
                content.localPosition = content.localPosition + new Vector3(pivot.x * (length - size.x), 0, 0);
                content.sizeDelta = new Vector2(length, size.y);
            }
            else
            {
                content.localPosition = content.localPosition - new Vector3(0, (1 - pivot.y) * (length - size.y), 0);
                content.sizeDelta = new Vector2(size.x, length);
            }
        }
    }
}
