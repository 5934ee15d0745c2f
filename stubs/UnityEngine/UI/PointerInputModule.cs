// Stand-in for the Unity engine's UI: UnityEngine.EventSystems.PointerInputModule, which keeps one PointerEventData
// per mouse button or finger and sends the pointer move and drag events.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.EventSystems
{
    public abstract class PointerInputModule : BaseInputModule
    {
        public const int kMouseLeftId = -1;
        public const int kMouseRightId = -2;
        public const int kMouseMiddleId = -3;
        public const int kFakeTouchesId = -4;

        protected Dictionary<int, PointerEventData> m_PointerData = new Dictionary<int, PointerEventData>();

        /// <summary>The data kept for the pointer id; with create, a new one is made if there is none (and true returned).</summary>
        protected bool GetPointerData(int id, out PointerEventData data, bool create)
        {
            if (!m_PointerData.TryGetValue(id, out data) && create)
            {
                data = new PointerEventData(eventSystem) { pointerId = id };
                m_PointerData.Add(id, data);
                return true;
            }
            return false;
        }

        protected void RemovePointerData(PointerEventData data)
        {
            m_PointerData.Remove(data.pointerId);
        }

        protected PointerEventData GetLastPointerEventData(int id)
        {
            PointerEventData data;
            GetPointerData(id, out data, false);
            return data;
        }

        /// <summary>The data for a finger, moved to the touch's position and raycast; pressed and released from its phase.</summary>
        protected PointerEventData GetTouchPointerEventData(Touch input, out bool pressed, out bool released)
        {
            PointerEventData pointerData;
            bool created = GetPointerData(input.fingerId, out pointerData, true);
            pointerData.Reset();

            pressed = created || input.phase == TouchPhase.Began;
            released = input.phase == TouchPhase.Canceled || input.phase == TouchPhase.Ended;

            if (created)
            {
                pointerData.position = input.position;
            }
            pointerData.delta = pressed ? Vector2.zero : Subtract(input.position, pointerData.position);
            pointerData.position = input.position;
            pointerData.button = PointerEventData.InputButton.Left;

            // This stub raycasts a canceled touch too, while Unity gives a canceled touch an empty
            // raycast result.
            Raycast(pointerData);
            return pointerData;
        }

        /// <summary>The data for the left mouse button, moved to the mouse position and raycast.</summary>
        protected virtual PointerEventData GetMousePointerEventData()
        {
            // Unity's version takes a pointer id and returns a state for the left, right and
            // middle buttons, with scroll delta and a fixed position while the cursor is locked;
            // this stub fills in the left button only.
            PointerEventData pointerData;
            bool created = GetPointerData(kMouseLeftId, out pointerData, true);
            pointerData.Reset();

            Vector2 position = Input.mousePosition;
            if (created)
            {
                pointerData.position = position;
            }
            pointerData.delta = Subtract(position, pointerData.position);
            pointerData.position = position;
            pointerData.button = PointerEventData.InputButton.Left;

            Raycast(pointerData);
            return pointerData;
        }

        private void Raycast(PointerEventData pointerData)
        {
            // With no event system the hit is left empty here; Unity's module calls the event
            // system without this check.
            if (eventSystem == null)
            {
                pointerData.pointerCurrentRaycast = new RaycastResult();
                return;
            }
            eventSystem.RaycastAll(pointerData, m_RaycastResultCache);
            pointerData.pointerCurrentRaycast = FindFirstRaycast(m_RaycastResultCache);
            m_RaycastResultCache.Clear();
        }

        protected static Vector2 Subtract(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        protected virtual void ProcessMove(PointerEventData pointerEvent)
        {
            // Unity passes no target while the cursor is locked, so the pointer leaves everything;
            // this stub always uses the raycast hit.
            HandlePointerExitAndEnter(pointerEvent, pointerEvent.pointerCurrentRaycast.gameObject);
        }

        private static bool ShouldStartDrag(Vector2 pressPos, Vector2 currentPos, float threshold, bool useDragThreshold)
        {
            if (!useDragThreshold)
            {
                return true;
            }
            Vector2 d = Subtract(pressPos, currentPos);
            return d.x * d.x + d.y * d.y >= threshold * threshold;
        }

        protected virtual void ProcessDrag(PointerEventData pointerEvent)
        {
            // Unity also skips dragging while the cursor is locked; this stub does not check the
            // cursor.
            if (!pointerEvent.IsPointerMoving() || pointerEvent.pointerDrag == null)
            {
                return;
            }
            if (!pointerEvent.dragging && ShouldStartDrag(pointerEvent.pressPosition, pointerEvent.position, eventSystem.pixelDragThreshold, pointerEvent.useDragThreshold))
            {
                ExecuteEvents.Execute(pointerEvent.pointerDrag, pointerEvent, ExecuteEvents.beginDragHandler);
                pointerEvent.dragging = true;
            }
            if (pointerEvent.dragging)
            {
                // A drag that leaves the pressed object releases it, so no click follows.
                if (pointerEvent.pointerPress != pointerEvent.pointerDrag)
                {
                    ExecuteEvents.Execute(pointerEvent.pointerPress, pointerEvent, ExecuteEvents.pointerUpHandler);
                    pointerEvent.eligibleForClick = false;
                    pointerEvent.pointerPress = null;
                    pointerEvent.rawPointerPress = null;
                }
                ExecuteEvents.Execute(pointerEvent.pointerDrag, pointerEvent, ExecuteEvents.dragHandler);
            }
        }

        public override bool IsPointerOverGameObject(int pointerId)
        {
            PointerEventData lastPointer = GetLastPointerEventData(pointerId);
            return lastPointer != null && lastPointer.pointerEnter != null;
        }

        /// <summary>Every pointer leaves what it was over and is forgotten; the selection is cleared.</summary>
        protected void ClearSelection()
        {
            BaseEventData baseEventData = GetBaseEventData();
            foreach (PointerEventData pointer in new List<PointerEventData>(m_PointerData.Values))
            {
                HandlePointerExitAndEnter(pointer, null);
            }
            m_PointerData.Clear();
            if (eventSystem != null)
            {
                eventSystem.SetSelectedGameObject(null, baseEventData);
            }
        }

        /// <summary>A press on something that is not the selected object clears the selection.</summary>
        protected void DeselectIfSelectionChanged(GameObject currentOverGo, BaseEventData pointerEvent)
        {
            GameObject selectHandlerGO = ExecuteEvents.GetEventHandler<ISelectHandler>(currentOverGo);
            if (selectHandlerGO != eventSystem.currentSelectedGameObject)
            {
                eventSystem.SetSelectedGameObject(null, pointerEvent);
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("<b>Pointer Input Module of type: </b>" + GetType());
            foreach (KeyValuePair<int, PointerEventData> pointer in m_PointerData)
            {
                sb.AppendLine("<B>Pointer:</b> " + pointer.Key);
                sb.AppendLine(pointer.Value.ToString());
            }
            return sb.ToString();
        }
    }
}
