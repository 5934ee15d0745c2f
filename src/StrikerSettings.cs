/*
 * Tuning data asset for the striker game: timing, modifier tables, action chances, pickup rewards
 * and shop items. Each Item describes a purchase: its price decides whether the balance is
 * checked, and Purchase stores the caller's callbacks so a later store reply can reach them. Only
 * real-money purchases come back through OnPurchaseCompleted, which pays RewardInt coins before
 * calling the stored success callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StrikerSettings : ScriptableObjectBase<StrikerSettings>
{
	public float DefaultGameTime;

	public float DefaultStartPosition;

	public float SprintModifier;

	public float NailModifier;

	public float NailDuration;

	public List<ModifierEntry> PlayerReactionModifiers;

	public List<ModifierEntry> PlayerGoalKeeperModifiers;

	public List<ModifierEntry> PlayerObjectSpawnDelayModifiers;

	public List<ActionEntry> ActionEntries;

	public int CoinPickupReward;

	public int CupPickupReward;

	public int ObstacleJumpReward;

	public int EnemyJumpReward;

	public int DefendReward;

	public int ScoreReward;

	public int PassByReward;

	public int CrossingBetweenEnemiesReward;

	public List<Item> ShopItems;

	public int SlidePosition;
}
[Serializable]
public class ActionEntry : Item
{
	public IngameActionEnum Type;

	/// <summary>
	/// Chance is a plain integer weight for picking this action.
	/// </summary>
	public int Chance;
}
[Serializable]
public class ModifierEntry : Item
{
	public float Modifier;
}
[Serializable]
public class Item
{
	public string ID;
	public LanguageKey Name;
	public LanguageKey Description;
	public RalroRoBundleObject Icon;
	public Price Price;
	public float Reward;
	/// <summary>
	/// These callbacks are kept only in memory between Purchase and the asynchronous store reply,
	/// and are left out of Unity serialization.
	/// </summary>
	[NonSerialized]
	private Action onPurchaseSuccess;
	[NonSerialized]
	private Action onPurchaseFailed;

	public int RewardInt {
		get {
			// Rounds to the nearest whole coin, so 2.6 becomes 3.
			return Mathf.RoundToInt (Reward);
		}
	}

	public string RewardString {
		get {
			// A reward of zero or below gives an empty string rather than "+ 0".
			return RewardInt > 0 ? "+ " + RewardInt.ToCoinFormattedString () : string.Empty;
		}
	}

	public bool HasEnoughCurrency {
		get {
			// Only coin prices are checked against the saved balance. The other listed types pass
			// here because the store or ad decides, and any unlisted value returns false.
			switch (Price.PriceType) {
			case PriceType.Token:
				return true;
			case PriceType.Coin:
				return StrikerData.Instance.Coins >= Price.Amount;
			case PriceType.RealMoney:
				return true;
			case PriceType.VideoAD:
				return true;
			}
			return false;
		}
	}

	/// <param name="onSuccess">Call whenever purchase is successfull regardless of the type.</param>
	/// <param name="onFailed">Call whenever purchase is failed regardless of the type.</param>
	public void Purchase (Action onSuccess, Action onFailed)
	{
		this.onPurchaseSuccess = onSuccess;
		this.onPurchaseFailed = onFailed;

		switch (Price.PriceType) {
		case PriceType.Coin:
			// Coins are deducted directly, with no check here, so callers rely on
			// HasEnoughCurrency first.
			StrikerData.Instance.Coins -= Price.Amount;

			break;
		case PriceType.RealMoney:
			IAPStoreProxy.Purchase (Price.RealPriceID, t => {
				// The no-ads product also sets the ad-free flag and saves it before the reward is
				// paid.
				if (t.purchasedProduct.definition.id == "com.RalroRo.SRT.noad") {
					StrikerData.Instance.AdFree = true;
					StrikerData.Save ();
				}
				OnPurchaseCompleted ();
			}, () => {
				OnPurchaseFailed ();
			});

			break;
		case PriceType.VideoAD:
			// The caller's success callback goes straight to the ad, bypassing
			// OnPurchaseCompleted. If no video is ready, failure is reported at once.
			if (!StrikerAds.ShowVideoIfReady (RewardInt, onSuccess)) {
				onFailed.Invoke ();
			}

			break;
		}

		// This save runs for every price type, including before an asynchronous store reply
		// arrives.
		StrikerData.Save ();
	}

	public void OnPurchaseCompleted ()
	{
		// Adds the reward before the callback so that the success handler sees the updated
		// balance.
		StrikerData.Instance.Coins += RewardInt;
		onPurchaseSuccess.Invoke ();
	}

	public void OnPurchaseFailed ()
	{
		onPurchaseFailed.Invoke ();
	}
}
