/*
 * Pooled green card spawned through the global pool; Spawn returns the new instance's
 * NextObjectDelay.
 */
using RalroRo;
using UnityEngine;

[CreatePool]
public class GreenCard : StrikerPoolBase {
	public const int GreenCardPoint = 10;
	public static float Spawn(Vector3 position)
	{
		return GlobalPool.Instance.GreenCards.Spawn(position).Script.NextObjectDelay;
	}
	public void OnTriggerEnter() {
	}
}
