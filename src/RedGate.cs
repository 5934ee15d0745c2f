/*
 * A pooled red-zone gate. Spawn returns the gate's NextObjectDelay, and trigger entry does
 * nothing.
 */
using UnityEngine;
 
[CreatePool]
public class RedGate : StrikerPoolBase
{
    public static float Spawn(Vector3 position)
    {
        return BaseSingleton<GlobalPool>.Instance.RedGates.Spawn(position, Quaternion.identity).Script.NextObjectDelay;
    }

    public void OnTriggerEnter()
    {
    }
}
