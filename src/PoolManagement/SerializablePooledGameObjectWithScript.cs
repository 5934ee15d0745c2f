using System;
using UnityEngine;

namespace PoolManagement
{
    /// <summary>
    /// Pool entry that also holds the script of type T found on its game object.
    /// </summary>
    [Serializable]
    public class SerializablePooledGameObjectWithScript<T> : PooledObjectBase where T : Component
    {
        public T Script;

        public SerializablePooledGameObjectWithScript(GameObject o, ISortable sortInterface, int index) : base(o, sortInterface, index)
        {
            Script = o.GetComponent<T>();
            PoolEvents = Script as IPoolEvents;
        }
    }
}
