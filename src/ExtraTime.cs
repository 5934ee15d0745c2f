/*
 * Pooled pickup: Spawn returns NextObjectDelay, and touching it reports CoinPoint 5 to GameControl
 * and despawns it.
 */
using RalroRo;
using UnityEngine;

[CreatePool]
public class ExtraTime : StrikerPoolBase
{
    public const float CoinPoint = 5;
    
    public static float Spawn(Vector3 position)
    {
        return GlobalPool.Instance.ExtraTimes.Spawn(position).Script.NextObjectDelay;
    }
    
    public void OnTriggerEnter()
    {
        GameControl.Instance.OnExtraTime(CoinPoint);
        Despawn(false);
    }
}
