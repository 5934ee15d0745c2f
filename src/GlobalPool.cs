/*
 * Holds one pool holder for each spawnable kind in a single scene singleton. EditorSetup precaches
 * coins, enemies, nails, extra times, grasses and cups under this object's transform. The static
 * DespawnAll goes through the instance and empties every holder, including the green card and gate
 * pools.
 */
using RalroRo;
using System.Collections.Generic;

public class GlobalPool : BaseSingleton<GlobalPool> {
	public CoinPoolHolder Coins;	
	public CupPoolHolder Cups;
	public GreenCardPoolHolder GreenCards;
	public List<EnemyPoolHolder> Enemies;
	public NailPoolHolder Nails;
	public RedGatePoolHolder RedGates;
	public WhiteGatePoolHolder WhiteGates;
	public LargeGatePoolHolder LargeGates;
	public ExtraTimePoolHolder ExtraTimes;
	public GrassPoolHolder Grasses;
	public override void EditorSetup ()
	{
		// Green cards and the three gate holders are not precached here, so their first spawns
		// rely on whatever their holders do.
		Coins.Precache(transform, null);
		foreach(var enemy in Enemies)
			enemy.Precache(transform, null);
		Nails.Precache(transform, null);
		ExtraTimes.Precache(transform, null);
		Grasses.Precache(transform, null);
		Cups.Precache(transform, null);
	}

	public static void DespawnAll()
	{
		Instance.INTERNAL_DespawnAll();
	}

	void INTERNAL_DespawnAll()
	{
		Coins.DespawnAll();
		Cups.DespawnAll();
		GreenCards.DespawnAll();
		for(var i=0;i<Enemies.Count;i++)
			Enemies[i].DespawnAll();
		Nails.DespawnAll();
		RedGates.DespawnAll();
		WhiteGates.DespawnAll();
		LargeGates.DespawnAll();
		ExtraTimes.DespawnAll();
		Grasses.DespawnAll();
	}
}
