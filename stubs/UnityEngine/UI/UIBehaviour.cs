// Stand-in for the Unity engine's UI: UnityEngine.EventSystems.UIBehaviour, the base of the UI components.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected UIBehaviour()
        {
        }

        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }

        public bool IsDestroyed()
        {
            return this == null;
        }

        /// <summary>Called when a CanvasGroup on this object or a parent changes.</summary>
        protected virtual void OnCanvasGroupChanged()
        {
        }

        internal void SendCanvasGroupChanged()
        {
            OnCanvasGroupChanged();
        }
    }
}
