using System;
using UnityEngine;

/// <summary>
/// Base behaviour of the game. When it wakes it caches its transform and game object, fills its
/// [HierarchyResolve] fields from the hierarchy, then calls RalroRoAwake.
/// </summary>
public class RalroRoBehaviour : MonoBehaviour, IEditorSetup
{
    [NonSerialized] public Transform cachedTransform;
    [NonSerialized] public GameObject cachedGameObject;

    private Rigidbody m_CachedRigidbody;

    public Rigidbody cachedRigidbody
    {
        get
        {
            if (m_CachedRigidbody == null)
                m_CachedRigidbody = GetComponent<Rigidbody>();
            return m_CachedRigidbody;
        }
    }

    protected virtual void Awake()
    {
        cachedTransform = transform;
        cachedGameObject = gameObject;
        HierarchyResolveAttribute.Resolve(this);
        RalroRoAwake();
    }

    /// <summary>
    /// Called once when the object wakes, after the cached members and the resolved fields are set.
    /// </summary>
    public virtual void RalroRoAwake()
    {
    }

    /// <summary>
    /// What the editor sets up on the object before it is saved: the resolved fields, then the
    /// subclass's own setup.
    /// </summary>
    public virtual void EditorSetup()
    {
        cachedTransform = transform;
        cachedGameObject = gameObject;
        HierarchyResolveAttribute.Resolve(this);
    }
}
