using System;

/// <summary>
/// Both events are plain Actions, so handlers read the camera state themselves.
/// </summary>
public interface ICameraChange
{
    /// <summary>
    /// This fires at the start of moving a camera over to the specified position and rotation.
    /// </summary>
    event Action OnStartChanging;

    /// <summary>
    /// This fires after moving a camera over to the specified position and rotation.
    /// </summary>
    event Action OnStopChanging;
}
