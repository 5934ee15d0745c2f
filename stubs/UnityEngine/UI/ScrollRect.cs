// Stand-in for the Unity engine's UI: UnityEngine.UI.ScrollRect. It moves its content inside the viewport: by the
// normalized positions, by a pointer drag, and after a drag by inertia; a movement type other than Unrestricted
// puts content that was left outside the viewport back at once (no elastic spring). onValueChanged reports moves.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unity's ScrollRect also takes scroll-wheel events (IScrollHandler) and drives scrollbars;
    /// this stub does neither, so only drags, inertia and the position setters move the content.
    /// </summary>
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum MovementType
        {
            Unrestricted,
            Elastic,
            Clamped
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        private RectTransform m_Content;

        [SerializeField]
        private bool m_Horizontal = true;

        [SerializeField]
        private bool m_Vertical = true;

        [SerializeField]
        private MovementType m_MovementType = MovementType.Elastic;

        [SerializeField]
        private bool m_Inertia = true;

        [SerializeField]
        private float m_DecelerationRate = 0.135f;

        /// <summary>
        /// Unity serializes the content and viewport and exposes a viewport property; here neither
        /// field is serialized and nothing sets m_Viewport, so viewRect is this object's own
        /// RectTransform.
        /// </summary>
        private RectTransform m_Viewport;

        [SerializeField]
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        private Vector2 m_Velocity;
        private bool m_Dragging;
        private Vector2 m_PointerStartCursor;
        private Vector3 m_ContentStartPosition;
        private Vector3 m_PrevPosition;
        private bool m_HasPrevPosition;

        protected ScrollRect()
        {
        }

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public bool horizontal
        {
            get { return m_Horizontal; }
            set { m_Horizontal = value; }
        }

        public bool vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public Vector2 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }

        protected RectTransform viewRect => m_Viewport != null ? m_Viewport : transform as RectTransform;

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        /// <summary>0 with the content's left edge at the viewport's, 1 with its right edge at the viewport's.</summary>
        public float horizontalNormalizedPosition
        {
            get { return GetNormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        /// <summary>0 with the content's bottom edge at the viewport's, 1 with its top edge at the viewport's.</summary>
        public float verticalNormalizedPosition
        {
            get { return GetNormalizedPosition(1); }
            set { SetNormalizedPosition(value, 1); }
        }

        private static float Axis(Vector2 v, int axis)
        {
            return axis == 0 ? v.x : v.y;
        }

        private static float Axis(Vector3 v, int axis)
        {
            return axis == 0 ? v.x : v.y;
        }

        private static Vector3 WithAxis(Vector3 v, int axis, float value)
        {
            if (axis == 0)
            {
                v.x = value;
            }
            else
            {
                v.y = value;
            }
            return v;
        }

        /// <summary>
        /// The viewport's rect and the content's bounds in the viewport's space. Content smaller than the viewport is
        /// counted as the viewport's size, grown around the content's pivot, as the engine does.
        /// </summary>
        private bool GetBounds(out Vector2 viewMin, out Vector2 viewMax, out Vector2 contentMin, out Vector2 contentMax)
        {
            viewMin = viewMax = contentMin = contentMax = Vector2.zero;
            RectTransform view = viewRect;
            if (m_Content == null || view == null)
            {
                return false;
            }
            Rect vr = view.rect;
            viewMin = new Vector2(vr.xMin, vr.yMin);
            viewMax = new Vector2(vr.xMax, vr.yMax);

            Vector3[] corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (Vector3 corner in corners)
            {
                Vector3 local = view.InverseTransformPoint(corner);
                minX = Mathf.Min(minX, local.x);
                minY = Mathf.Min(minY, local.y);
                maxX = Mathf.Max(maxX, local.x);
                maxY = Mathf.Max(maxY, local.y);
            }

            Vector2 pivot = m_Content.pivot;
            float excessX = vr.width - (maxX - minX);
            if (excessX > 0f)
            {
                minX -= excessX * pivot.x;
                maxX += excessX * (1f - pivot.x);
            }
            float excessY = vr.height - (maxY - minY);
            if (excessY > 0f)
            {
                minY -= excessY * pivot.y;
                maxY += excessY * (1f - pivot.y);
            }
            contentMin = new Vector2(minX, minY);
            contentMax = new Vector2(maxX, maxY);
            return true;
        }

        private float GetNormalizedPosition(int axis)
        {
            Vector2 viewMin, viewMax, contentMin, contentMax;
            if (!GetBounds(out viewMin, out viewMax, out contentMin, out contentMax))
            {
                return 0f;
            }
            float contentSize = Axis(contentMax, axis) - Axis(contentMin, axis);
            float viewSize = Axis(viewMax, axis) - Axis(viewMin, axis);
            if (contentSize <= viewSize)
            {
                return Axis(viewMin, axis) > Axis(contentMin, axis) ? 1f : 0f;
            }
            return (Axis(viewMin, axis) - Axis(contentMin, axis)) / (contentSize - viewSize);
        }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            Vector2 viewMin, viewMax, contentMin, contentMax;
            if (!GetBounds(out viewMin, out viewMax, out contentMin, out contentMax))
            {
                return;
            }
            float hiddenLength = (Axis(contentMax, axis) - Axis(contentMin, axis)) - (Axis(viewMax, axis) - Axis(viewMin, axis));
            float contentBoundsMinPosition = Axis(viewMin, axis) - value * hiddenLength;
            Vector3 localPosition = m_Content.localPosition;
            float newLocalPosition = Axis(localPosition, axis) + contentBoundsMinPosition - Axis(contentMin, axis);
            if (Mathf.Abs(Axis(localPosition, axis) - newLocalPosition) > 0.01f)
            {
                m_Content.localPosition = WithAxis(localPosition, axis, newLocalPosition);
                m_Velocity = axis == 0 ? new Vector2(0f, m_Velocity.y) : new Vector2(m_Velocity.x, 0f);
            }
        }

        /// <summary>How far the content must move (in the viewport's space) to cover the viewport again.</summary>
        private Vector2 OutOfBoundsOffset()
        {
            Vector2 viewMin, viewMax, contentMin, contentMax;
            if (m_MovementType == MovementType.Unrestricted || !GetBounds(out viewMin, out viewMax, out contentMin, out contentMax))
            {
                return Vector2.zero;
            }
            float x = 0f, y = 0f;
            if (m_Horizontal)
            {
                x = contentMin.x > viewMin.x ? viewMin.x - contentMin.x : contentMax.x < viewMax.x ? viewMax.x - contentMax.x : 0f;
            }
            if (m_Vertical)
            {
                y = contentMin.y > viewMin.y ? viewMin.y - contentMin.y : contentMax.y < viewMax.y ? viewMax.y - contentMax.y : 0f;
            }
            return new Vector2(x, y);
        }

        public virtual void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null)
            {
                return;
            }
            m_PointerStartCursor = eventData.position;
            m_ContentStartPosition = m_Content.localPosition;
            m_Dragging = true;
        }

        /// <summary>Moves the content with the pointer (screen pixels over the viewport's scale), on the enabled axes.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null)
            {
                return;
            }
            Vector3 scale = viewRect != null ? viewRect.lossyScale : Vector3.one;
            // Unity maps the cursor into the viewport's local space through the press camera; this
            // stub divides screen pixels by the viewport's lossy scale, ignoring camera and
            // rotation. Example: a 40-pixel move under a scale of 2 moves the content 20 units.
            float dx = (eventData.position.x - m_PointerStartCursor.x) / (scale.x != 0f ? scale.x : 1f);
            float dy = (eventData.position.y - m_PointerStartCursor.y) / (scale.y != 0f ? scale.y : 1f);
            Vector3 position = m_ContentStartPosition;
            if (m_Horizontal)
            {
                position.x += dx;
            }
            if (m_Vertical)
            {
                position.y += dy;
            }
            m_Content.localPosition = position;
            // Elastic content follows the pointer freely here; Unity rubber-bands it while
            // dragged, giving less movement the farther it is pulled out.
            if (m_MovementType == MovementType.Clamped)
            {
                Vector2 offset = OutOfBoundsOffset();
                m_Content.localPosition = m_Content.localPosition + new Vector3(offset.x, offset.y, 0f);
            }
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            m_Dragging = false;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            m_HasPrevPosition = false;
        }

        protected override void OnDisable()
        {
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }

        /// <summary>Inertia and the way back into bounds after a drag; the drag's velocity; onValueChanged on a move.</summary>
        protected virtual void LateUpdate()
        {
            if (m_Content == null)
            {
                return;
            }
            float deltaTime = Time.unscaledDeltaTime;
            Vector3 position = m_Content.localPosition;

            if (!m_Dragging)
            {
                if (m_Inertia && (m_Velocity.x != 0f || m_Velocity.y != 0f))
                {
                    float decay = MathF.Pow(m_DecelerationRate, deltaTime);
                    m_Velocity = new Vector2(m_Horizontal ? m_Velocity.x * decay : 0f, m_Vertical ? m_Velocity.y * decay : 0f);
                    if (Mathf.Abs(m_Velocity.x) < 1f)
                    {
                        m_Velocity = new Vector2(0f, m_Velocity.y);
                    }
                    if (Mathf.Abs(m_Velocity.y) < 1f)
                    {
                        m_Velocity = new Vector2(m_Velocity.x, 0f);
                    }
                    m_Content.localPosition = position + new Vector3(m_Velocity.x * deltaTime, m_Velocity.y * deltaTime, 0f);
                }
                else if (!m_Inertia)
                {
                    m_Velocity = Vector2.zero;
                }
                Vector2 offset = OutOfBoundsOffset();
                if (offset.x != 0f || offset.y != 0f)
                {
                    m_Content.localPosition = m_Content.localPosition + new Vector3(offset.x, offset.y, 0f);
                    m_Velocity = new Vector2(offset.x != 0f ? 0f : m_Velocity.x, offset.y != 0f ? 0f : m_Velocity.y);
                }
            }
            else if (m_Inertia && m_HasPrevPosition && deltaTime > 0f)
            {
                Vector3 frameVelocity = (m_Content.localPosition - m_PrevPosition) * (1f / deltaTime);
                m_Velocity = new Vector2(Mathf.Lerp(m_Velocity.x, frameVelocity.x, deltaTime * 10f), Mathf.Lerp(m_Velocity.y, frameVelocity.y, deltaTime * 10f));
            }

            // Unity also reports a change when the view or content bounds change; this stub
            // reports only moves of the content's local position, and skips the first frame after
            // enabling.
            if (!m_HasPrevPosition || m_Content.localPosition != m_PrevPosition)
            {
                if (m_HasPrevPosition)
                {
                    m_OnValueChanged.Invoke(normalizedPosition);
                }
                m_PrevPosition = m_Content.localPosition;
                m_HasPrevPosition = true;
            }
        }
    }
}
