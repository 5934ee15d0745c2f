/*
 * Pooled gate spawned from GlobalPool at a given position with identity rotation; Spawn returns
 * the new gate's NextObjectDelay.
 */
using UnityEngine;

[CreatePool]
public class WhiteGate : StrikerPoolBase
{
    public static float Spawn(Vector3 position)
    {
        return GlobalPool.Instance.WhiteGates.Spawn(position, Quaternion.identity).Script.NextObjectDelay;
    }

    public void OnTriggerEnter()
    {
    }
}
