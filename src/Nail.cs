/*
 * A pooled obstacle. Spawn returns the instance's NextObjectDelay, which the spawner uses to block
 * the lane. Trigger helpers report method IDs: jumping over the nail pays a coin reward, and
 * touching it calls GameControl.OnNail and returns the nail to the pool.
 */
using UnityEngine;
 
[CreatePool]
public class Nail : StrikerPoolBase, ITriggerHelper3D
{
    public static float Spawn(Vector3 position)
    {
        return BaseSingleton<GlobalPool>.Instance.Nails.Spawn(position).Script.NextObjectDelay;
    }

    const int METHOD_ID_JUMP_OVER = 0;
    const int METHOD_ID_COLLISION = 1;

    public void OnPlayerCollision()
    {
        BaseSingleton<GameControl>.Instance.OnNail();
        AudioManagerGenerated.Nail.Play();
        Despawn();
    }

    /// <summary>
    /// IDs other than 0 and 1 are ignored.
    /// </summary>
    public void OnTriggerHelperEnter(int methodID, Collider collider)
    {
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
        GameControl.OnCoinReward(ScriptableObjectBase<StrikerSettings>.Instance.ObstacleJumpReward);
        AudioManagerGenerated.Trick.Play();
    }
}
