/*
 * Grass obstacle in the pool that handles two trigger helpers by id. Jumping over it grants
 * ObstacleJumpReward coins and plays the trick sound. Touching it forces the ball to change lane
 * and returns the grass to the pool.
 */
using RalroRo;
using UnityEngine;

[CreatePool]
public class Grass : StrikerPoolBase, ITriggerHelper3D {
	const int METHOD_ID_JUMP_OVER = 0;
	const int METHOD_ID_COLLISION = 1;
	/// <summary>
	/// Returns the spawned instance's NextObjectDelay rather than the instance itself.
	/// </summary>
	public static float Spawn(Vector3 position)
	{
		return GlobalPool.Instance.Grasses.Spawn(position).Script.NextObjectDelay;
	}

	public void OnPlayerCollision()
	{
		Ball.Instance.ForceChangeLane();
		Despawn();
	}

	public void OnTriggerHelperEnter(int methodID, Collider collider)
	{
		// The ids must match those set on the child trigger helpers; any other id is ignored.
		switch (methodID)
		{
		case METHOD_ID_JUMP_OVER:
			OnJumpOver();
			break;
		case METHOD_ID_COLLISION:
			OnPlayerCollision();
			break;
		}
	}

	void OnJumpOver()
	{
		GameControl.OnCoinReward(StrikerSettings.Instance.ObstacleJumpReward, 0);
		AudioManagerGenerated.Trick.Play();
	}
}
