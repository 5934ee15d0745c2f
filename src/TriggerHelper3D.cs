using UnityEngine;

/// <summary>
/// Sits on a trigger collider and forwards its trigger entries, with its method id, to the owner
/// (an ITriggerHelper3D) that set it up.
/// </summary>
public class TriggerHelper3D : MonoBehaviour
{
    public MonoBehaviour ReceiverObject;
    public int MethodID;

    private void OnTriggerEnter(Collider other)
    {
        ITriggerHelper3D receiver = ReceiverObject as ITriggerHelper3D;
        if (receiver != null)
            receiver.OnTriggerHelperEnter(MethodID, other);
    }
}
