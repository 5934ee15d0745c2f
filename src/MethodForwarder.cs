using UnityEngine;

/// <summary>
/// Base of components that receive animation events on a model and forward them to the behaviour
/// that owns the model.
/// </summary>
public class MethodForwarder : MonoBehaviour
{
    public MonoBehaviour ReceiverObject;
}
