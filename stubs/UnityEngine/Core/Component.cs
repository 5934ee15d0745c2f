// Stand-in for the Unity engine: UnityEngine.Component and Behaviour.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject m_GameObject;

        internal virtual void Attach(GameObject go)
        {
            m_GameObject = go;
        }

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        /// <summary>
        /// This hides Object.name with new rather than overriding it, so a component seen through
        /// an Object reference shows Object's own name; in Unity, every view of a component's name
        /// gives its GameObject's name.
        /// </summary>
        public new string name
        {
            get { return m_GameObject?.name; }
            set { m_GameObject.name = value; }
        }

        public bool CompareTag(string t)
        {
            return m_GameObject.tag == t;
        }

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
        public Component GetComponent(string type) => m_GameObject.GetComponent(type);
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public Component[] GetComponents(Type type) => m_GameObject.GetComponents(type);
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => m_GameObject.GetComponentInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => m_GameObject.GetComponentsInChildren(type, includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();
        public void GetComponents<T>(System.Collections.Generic.List<T> results) => m_GameObject.GetComponents(results);
        public void GetComponents(Type type, System.Collections.Generic.List<Component> results) => m_GameObject.GetComponents(type, results);
        public void GetComponentsInChildren<T>(bool includeInactive, System.Collections.Generic.List<T> results) => m_GameObject.GetComponentsInChildren(includeInactive, results);
        public void GetComponentsInParent<T>(bool includeInactive, System.Collections.Generic.List<T> results) => m_GameObject.GetComponentsInParent(includeInactive, results);
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => m_GameObject.GetComponentsInParent<T>(includeInactive);
        public Component[] GetComponentsInParent(Type type, bool includeInactive = false) => m_GameObject.GetComponentsInParent(type, includeInactive);

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            m_GameObject.SendMessage(methodName, value, options);
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            m_GameObject.BroadcastMessage(methodName, value, options);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_EnabledCalled;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                Engine.OnEnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled => m_Enabled && gameObject != null && gameObject.activeInHierarchy && !m_Destroyed;
    }
}
