using PoolManagement;
using UnityEngine;

/// <summary>
/// Reset receives the pooled object being claimed; Free receives nothing.
/// </summary>
public interface IPoolEvents 
{
    /// <summary>
    /// Is called when an object is claimed
    /// </summary>
    void Reset(PooledObjectBase po);
    /// <summary>
    /// Is called when an object is freed
    /// </summary>
    void Free();
}
