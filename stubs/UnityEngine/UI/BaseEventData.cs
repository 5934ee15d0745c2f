// Stand-in for the Unity engine's UI: UnityEngine.EventSystems.BaseEventData, the data an event carries.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        private readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }

        public bool used { get; private set; }

        public BaseInputModule currentInputModule => m_EventSystem != null ? m_EventSystem.currentInputModule : null;

        public GameObject selectedObject
        {
            get { return m_EventSystem != null ? m_EventSystem.currentSelectedGameObject : null; }
            set { m_EventSystem?.SetSelectedGameObject(value, this); }
        }

        public void Use()
        {
            used = true;
        }

        public virtual void Reset()
        {
            used = false;
        }
    }
}
