// Stand-in for the Unity engine's UI: UnityEngine.EventSystems.EventSystem. Each frame it lets its input module turn
// the mouse and touches into pointer events; it keeps the selected object and finds the UI graphics under a point.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();

        private readonly List<BaseInputModule> m_SystemInputModules = new List<BaseInputModule>();
        private BaseInputModule m_CurrentInputModule;
        private GameObject m_CurrentSelected;
        private bool m_SelectionGuard;
        private BaseEventData m_DummyData;

        private GameObject m_FirstSelected;

        [SerializeField]
        private int m_DragThreshold = 10;

        protected EventSystem()
        {
        }

        /// <summary>The first enabled event system.</summary>
        public static EventSystem current
        {
            get { return s_EventSystems.Count > 0 ? s_EventSystems[0] : null; }
            set
            {
                int index = s_EventSystems.IndexOf(value);
                if (index >= 0)
                {
                    s_EventSystems.RemoveAt(index);
                    s_EventSystems.Insert(0, value);
                }
            }
        }

        public GameObject firstSelectedGameObject
        {
            get { return m_FirstSelected; }
            set { m_FirstSelected = value; }
        }

        public GameObject currentSelectedGameObject => m_CurrentSelected;
        public BaseInputModule currentInputModule => m_CurrentInputModule;
        public bool alreadySelecting => m_SelectionGuard;

        public int pixelDragThreshold
        {
            get { return m_DragThreshold; }
            set { m_DragThreshold = value; }
        }

        /// <summary>Collects the enabled input modules on this object.</summary>
        public void UpdateModules()
        {
            m_SystemInputModules.Clear();
            foreach (BaseInputModule module in GetComponents<BaseInputModule>())
            {
                if (module.IsActive())
                {
                    m_SystemInputModules.Add(module);
                }
            }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, m_DummyData ?? (m_DummyData = new BaseEventData(this)));
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            if (selected == m_CurrentSelected)
            {
                m_SelectionGuard = false;
                return;
            }
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
            m_CurrentSelected = selected;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            m_SelectionGuard = false;
        }

        public bool IsPointerOverGameObject()
        {
            return IsPointerOverGameObject(PointerInputModule.kMouseLeftId);
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return m_CurrentInputModule != null && m_CurrentInputModule.IsPointerOverGameObject(pointerId);
        }

        /// <summary>
        /// The graphics under the pointer, topmost first: those that take raycasts on every enabled root canvas,
        /// ordered by the canvas's sorting order, then by drawing order (later in the hierarchy is on top).
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            HashSet<Graphic> registered = GraphicRegistry.AllRegistered();
            // Unity gathers hits from the enabled raycaster modules, such as a GraphicRaycaster on
            // a canvas, so a canvas without one is not hit; this stub tests the graphics under
            // every root canvas directly, needs no raycaster and does no physics raycasting.
            foreach (Canvas canvas in Object.FindObjectsOfType<Canvas>())
            {
                if (!canvas.isRootCanvas)
                {
                    continue;
                }
                Graphic[] graphics = canvas.GetComponentsInChildren<Graphic>();
                for (int i = 0; i < graphics.Length; i++)
                {
                    Graphic g = graphics[i];
                    if (!g.raycastTarget || !g.IsActive() || !registered.Contains(g) || !g.HitTest(eventData.position))
                    {
                        continue;
                    }
                    // Here depth is the graphic's position in GetComponentsInChildren order under
                    // the root canvas; Unity uses the CanvasRenderer's absoluteDepth.
                    raycastResults.Add(new RaycastResult
                    {
                        gameObject = g.gameObject,
                        depth = i,
                        sortingOrder = canvas.sortingOrder,
                        screenPosition = eventData.position
                    });
                }
            }
            // Unity's comparer also weighs the raycaster's camera depth, sorting layer and
            // distance; here only the root canvas's sortingOrder and then depth decide, so a
            // nested canvas's own sortingOrder or overrideSorting changes nothing.
            raycastResults.Sort((a, b) => a.sortingOrder != b.sortingOrder ? b.sortingOrder.CompareTo(a.sortingOrder) : b.depth.CompareTo(a.depth));
            for (int i = 0; i < raycastResults.Count; i++)
            {
                RaycastResult r = raycastResults[i];
                r.index = i;
                raycastResults[i] = r;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_EventSystems.Add(this);
        }

        protected override void OnDisable()
        {
            if (m_CurrentInputModule != null)
            {
                m_CurrentInputModule.DeactivateModule();
                m_CurrentInputModule = null;
            }
            s_EventSystems.Remove(this);
            base.OnDisable();
        }

        private void TickModules()
        {
            foreach (BaseInputModule module in m_SystemInputModules.ToArray())
            {
                if (module != null)
                {
                    module.UpdateModule();
                }
            }
        }

        protected virtual void Update()
        {
            if (current != this)
            {
                return;
            }
            TickModules();

            bool changedModule = false;
            foreach (BaseInputModule module in m_SystemInputModules.ToArray())
            {
                if (module.IsModuleSupported() && module.ShouldActivateModule())
                {
                    if (m_CurrentInputModule != module)
                    {
                        ChangeEventModule(module);
                        changedModule = true;
                    }
                    break;
                }
            }
            if (m_CurrentInputModule == null)
            {
                foreach (BaseInputModule module in m_SystemInputModules.ToArray())
                {
                    if (module.IsModuleSupported())
                    {
                        ChangeEventModule(module);
                        changedModule = true;
                        break;
                    }
                }
            }
            if (!changedModule && m_CurrentInputModule != null)
            {
                m_CurrentInputModule.Process();
            }
        }

        private void ChangeEventModule(BaseInputModule module)
        {
            if (m_CurrentInputModule == module)
            {
                return;
            }
            if (m_CurrentInputModule != null)
            {
                m_CurrentInputModule.DeactivateModule();
            }
            if (module != null)
            {
                module.ActivateModule();
            }
            m_CurrentInputModule = module;
        }

        public override string ToString()
        {
            return "Selected: " + currentSelectedGameObject + "\n" + (m_CurrentInputModule != null ? m_CurrentInputModule.ToString() : "No module");
        }
    }
}
