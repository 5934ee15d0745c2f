using UnityEngine;

/// <summary>
/// Callback that occurs before the level becomes visible 
/// </summary>
public interface IBeforeLevelLoad
{
    /// <summary>
    /// No arguments are passed; implementers look up whatever level state they need.
    /// </summary>
    void OnBeforeLevelLoad();
}
