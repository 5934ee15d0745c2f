// Stand-in for the Unity engine's UI: UnityEngine.CanvasGroup, the alpha, interactable and raycast-blocking state of a
// part of the UI. A change is told to the UI behaviours below it (OnCanvasGroupChanged), as the engine does.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        private float m_Alpha = 1f;
        private bool m_Interactable = true;
        private bool m_BlocksRaycasts = true;
        private bool m_IgnoreParentGroups;

        public float alpha
        {
            get { return m_Alpha; }
            set { Set(ref m_Alpha, value); }
        }

        public bool interactable
        {
            get { return m_Interactable; }
            set { Set(ref m_Interactable, value); }
        }

        public bool blocksRaycasts
        {
            get { return m_BlocksRaycasts; }
            set { Set(ref m_BlocksRaycasts, value); }
        }

        public bool ignoreParentGroups
        {
            get { return m_IgnoreParentGroups; }
            set { Set(ref m_IgnoreParentGroups, value); }
        }

        private void Set<T>(ref T field, T value)
        {
            if (field.Equals(value))
            {
                return;
            }
            field = value;
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (UIBehaviour behaviour in GetComponentsInChildren<UIBehaviour>())
            {
                try
                {
                    behaviour.SendCanvasGroupChanged();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
