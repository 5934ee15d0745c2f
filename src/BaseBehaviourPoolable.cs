using System;
using ActionManagment;
using PoolManagement;

/// <summary>
/// Base of the behaviours that live in a pool: the pool resets them when it hands them out, and
/// Despawn gives them back.
/// </summary>
public class BaseBehaviourPoolable : RalroRoBehaviour, IPoolEvents, IDespawn
{
    /// <summary>
    /// Job end callback that despawns the instance it is given.
    /// </summary>
    public static Action<object> DespawnAction = (o) => ((BaseBehaviourPoolable)o).Despawn();

    /// <summary>
    /// The pool entry this instance was last handed out as.
    /// </summary>
    [NonSerialized] public PooledObjectBase PooledObject;

    /// <summary>
    /// Called when the object is claimed from its pool: keeps the entry, then resets the object.
    /// </summary>
    public void Reset(PooledObjectBase po)
    {
        PooledObject = po;
        Reset();
    }

    /// <summary>
    /// Called each time the pool hands the object out, after it is placed and activated.
    /// </summary>
    public virtual void Reset()
    {
    }

    /// <summary>
    /// Called when the object has been given back to its pool.
    /// </summary>
    public virtual void Free()
    {
    }

    /// <summary>
    /// Deactivates the object and gives it back to its pool. A safe despawn waits for the next
    /// LateUpdate, so it can be called while the object is still being updated.
    /// </summary>
    public void Despawn(bool safe = false)
    {
        if (safe)
        {
            ActionManager.OnLateUpdateOnce(DespawnAction, this);
            return;
        }
        PooledObject.Despawn();
    }
}
