using UnityEngine;

// This is used for triggering actions from collisions, public to allow for extension

public interface ITriggerHelper3D
{
    /// <summary>
    /// 3D counterpart of the 2D helpers; methodID selects the action to trigger.
    /// </summary>
    void OnTriggerHelperEnter(int methodID, Collider collider);
}
