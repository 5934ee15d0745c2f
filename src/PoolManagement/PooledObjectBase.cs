using System;
using UnityEngine;

namespace PoolManagement
{
    /// <summary>
    /// One entry of a pool: its game object, the pool that sorts it and its index in that pool.
    /// </summary>
    [Serializable]
    public class PooledObjectBase
    {
        public GameObject gameObject;
        /// <summary>
        /// The entry's place in its pool; the pool keeps it current when it sorts.
        /// </summary>
        public int Index;
        /// <summary>
        /// True while the pool has handed the entry out.
        /// </summary>
        public bool IsSpawned;

        /// <summary>
        /// The pool, told the entry's index when the entry comes back.
        /// </summary>
        [NonSerialized] public ISortable SortInterface;
        /// <summary>
        /// The hooks of the pooled script, raised when the entry is handed out and when it is freed.
        /// </summary>
        [NonSerialized] public IPoolEvents PoolEvents;

        public PooledObjectBase(GameObject o, ISortable sortInterface, int index)
        {
            gameObject = o;
            SortInterface = sortInterface;
            Index = index;
        }

        /// <summary>
        /// Deactivates the entry, raises Free and gives it back to its pool. An entry that is not
        /// handed out is left as it is, so a second despawn does nothing.
        /// </summary>
        public void Despawn()
        {
            if (!IsSpawned)
                return;

            IsSpawned = false;
            gameObject.SetActive(false);
            if (PoolEvents != null)
                PoolEvents.Free();
            SortInterface.Sort(Index);
        }
    }
}
