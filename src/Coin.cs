/*
 * A pooled coin spawned through GlobalPool. Touching its trigger awards CoinPickupReward, plays
 * the pickup sound and despawns the coin.
 */
using UnityEngine;

[CreatePoolAttribute]
public class Coin : StrikerPoolBase
{
    public static Coin Spawn(Vector3 position)
    {
        return GlobalPool.Instance.Coins.Spawn(position).Script;
    }

    public void OnTriggerEnter()
    {
        GameControl.OnCoinReward(StrikerSettings.Instance.CoinPickupReward);
        AudioManagerGenerated.Assets_sfx_selected_Pickups_Coin_3_mp3.Play();
        Despawn();
    }
}
