// Stand-in for the Unity engine's UI: UnityEngine.EventSystems.PointerEventData, the state of one mouse button or touch.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public List<GameObject> hovered = new List<GameObject>();

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
            eligibleForClick = false;
            pointerId = -1;
            position = Vector2.zero;
            delta = Vector2.zero;
            pressPosition = Vector2.zero;
            clickTime = 0f;
            clickCount = 0;
            useDragThreshold = true;
            dragging = false;
            button = InputButton.Left;
        }

        public GameObject pointerEnter { get; set; }
        public GameObject lastPress { get; private set; }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public bool useDragThreshold { get; set; }
        public bool dragging { get; set; }
        public InputButton button { get; set; }

        private GameObject m_PointerPress;

        /// <summary>The object that received the press; the previous one is kept as lastPress.</summary>
        public GameObject pointerPress
        {
            get { return m_PointerPress; }
            set
            {
                if (m_PointerPress == value)
                {
                    return;
                }
                lastPress = m_PointerPress;
                m_PointerPress = value;
            }
        }

        public bool IsPointerMoving()
        {
            return delta.x * delta.x + delta.y * delta.y > 0f;
        }

        public override string ToString()
        {
            // Unity's text also lists the last press and the current and press raycasts, among
            // other fields, and prints positions as vectors; this stub stops at the drag threshold
            // flag.
            return "<b>Position</b>: " + position.x + ", " + position.y + "\n<b>delta</b>: " + delta.x + ", " + delta.y
                   + "\n<b>eligibleForClick</b>: " + eligibleForClick + "\n<b>pointerEnter</b>: " + pointerEnter
                   + "\n<b>pointerPress</b>: " + pointerPress + "\n<b>pointerDrag</b>: " + pointerDrag
                   + "\n<b>Use Drag Threshold</b>: " + useDragThreshold;
        }
    }
}
