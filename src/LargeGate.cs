/*
 * Pooled goal whose Reset stores the instance in the static Instance, so Instance refers to the
 * gate that was reset last. PlayGoalAnimation picks a clip from the post index, and the Spawn
 * overloads return the pooled script.
 */
using RalroRo;
using UnityEngine;

[CreatePool]
public class LargeGate : StrikerPoolBase {
	public static LargeGate Spawn(Vector3 position)
	{
		return GlobalPool.Instance.LargeGates.Spawn(position, Quaternion.identity).Script;
	}

	public static LargeGate Spawn(Vector3 position, Quaternion rotation)
	{
		return GlobalPool.Instance.LargeGates.Spawn(position, rotation).Script;
	}

	public static LargeGate Instance;

	public Animation Animation;
	public override void Reset ()
	{
		base.Reset ();
		Instance = this;
	}

	public void PlayGoalAnimation(int postToDefend)
	{
		// Indices 0 to 2 are the upper left, centre and right posts, and 3 to 5 the lower ones.
		// Any other value plays nothing.
		switch (postToDefend)
		{
		case 4:
			Animation.Play("center_down");
			break;
		case 1:
			Animation.Play("center_up");
			break;
		case 3:
			Animation.Play("left_down");
			break;
		case 0:
			Animation.Play("left_up");
			break;
		case 5:
			Animation.Play("right_down");
			break;
		case 2:
			Animation.Play("right_up");
			break;
		}
	}
}
