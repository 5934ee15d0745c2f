/*
 * A pooled cup pickup. Spawn places one from the cup pool and returns its NextObjectDelay.
 * Entering its trigger adds achievement progress and the coin reward, plays a sound and despawns
 * the cup.
 */
using UnityEngine;

[CreatePool]
public class Cup : StrikerPoolBase
{
    /// <summary>
    /// Returns delay
    /// </summary>
    public static float Spawn(Vector3 position)
    {
        return BaseSingleton<GlobalPool>.Instance.Cups.Spawn(position).Script.NextObjectDelay;
    }

    public void OnTriggerEnter()
    {
        Achievements.Consume(AchievementType, 1);
        GameControl.OnCoinReward(ScriptableObjectBase<StrikerSettings>.Instance.CupPickupReward);
        AudioManagerGenerated.Assets_sfx_selected_Pickups_cup_mp3.Play();
        Despawn();
    }
}
