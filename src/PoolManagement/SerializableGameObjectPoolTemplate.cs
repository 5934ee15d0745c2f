using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace PoolManagement
{
    /// <summary>
    /// Pool of copies of one prefab, kept in an inspector field. Entries are never destroyed: a
    /// spawn hands out a free entry (making a new one only when none is free), a despawn
    /// deactivates it and gives it back. Handed-out entries are kept at the front of the array,
    /// free ones behind them.
    /// </summary>
    [Serializable]
    public abstract class SerializableGameObjectPoolTemplate<TPooled> : ISortable where TPooled : PooledObjectBase
    {
        private const int DEFAULT_CAPACITY = 4;

        /// <summary>
        /// The object every entry is a copy of.
        /// </summary>
        public GameObject Prefab;
        /// <summary>
        /// How many entries Precache makes ready.
        /// </summary>
        public int PrecacheCount;
        /// <summary>
        /// Where new entries are placed; Precache sets it.
        /// </summary>
        public Transform Parent;

        [SerializeField] protected TPooled[] array = new TPooled[0];
        /// <summary>
        /// How many entries the pool has made.
        /// </summary>
        [SerializeField] protected int size;
        /// <summary>
        /// How many entries are handed out; they are array[0 .. spawnedCount - 1].
        /// </summary>
        [SerializeField] protected int spawnedCount;

        /// <summary>
        /// Wraps a new copy of the prefab in the pool's entry type.
        /// </summary>
        protected abstract TPooled OnCreateNew(GameObject go);

        /// <summary>
        /// Makes entries ahead, under parent, until the pool holds count of them (PrecacheCount when
        /// count is null).
        /// </summary>
        public void Precache(Transform parent, int? count = null)
        {
            Parent = parent;
            int target = count ?? PrecacheCount;
            while (size < target)
                CreateNew();
        }

        /// <summary>
        /// Claims a free entry (a new one if none is free) without activating or resetting it.
        /// </summary>
        public TPooled Get
        {
            get
            {
                if (spawnedCount == size)
                    CreateNew();

                TPooled pooled = array[spawnedCount];
                pooled.IsSpawned = true;
                spawnedCount++;
                return pooled;
            }
        }

        /// <summary>
        /// Hands out an entry at position, keeping its rotation.
        /// </summary>
        public TPooled Spawn(Vector3 position)
        {
            TPooled pooled = Get;
            pooled.gameObject.transform.position = position;
            return Activate(pooled);
        }

        /// <summary>
        /// Hands out an entry at position and rotation.
        /// </summary>
        public TPooled Spawn(Vector3 position, Quaternion rotation)
        {
            TPooled pooled = Get;
            Transform t = pooled.gameObject.transform;
            t.position = position;
            t.rotation = rotation;
            return Activate(pooled);
        }

        /// <summary>
        /// Gives back every entry that is handed out.
        /// </summary>
        public void DespawnAll()
        {
            while (spawnedCount > 0)
                array[spawnedCount - 1].Despawn();
        }

        /// <summary>
        /// Called by an entry that has been freed: it swaps places with the last handed-out entry,
        /// so the handed-out ones stay at the front.
        /// </summary>
        public void Sort(int index)
        {
            spawnedCount--;
            TPooled freed = array[index];
            array[index] = array[spawnedCount];
            array[index].Index = index;
            array[spawnedCount] = freed;
            freed.Index = spawnedCount;
        }

        /// <summary>
        /// The entry is activated (so it has woken) before its script is reset, since the reset
        /// reads the placed transform.
        /// </summary>
        private TPooled Activate(TPooled pooled)
        {
            pooled.gameObject.SetActive(true);
            if (pooled.PoolEvents != null)
                pooled.PoolEvents.Reset(pooled);
            return pooled;
        }

        private void CreateNew()
        {
            GameObject go = Object.Instantiate(Prefab, Parent);
            go.SetActive(false);
            TPooled pooled = OnCreateNew(go);

            if (size == array.Length)
                Array.Resize(ref array, Math.Max(DEFAULT_CAPACITY, size * 2));
            array[size++] = pooled;
        }
    }
}
