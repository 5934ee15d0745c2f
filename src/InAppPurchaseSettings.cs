/*
 * Settings asset listing the purchasable item entries, along with the enumeration of item types.
 */
using System.Collections.Generic;
using RalroRo.Utils;
using UnityEngine;
using RalroRo.Settings;

public class InAppPurchaseSettings : ScriptableObjectBase<InAppPurchaseSettings>
{
	/// <summary>
	/// These equal the int values of the ItemType members, from Consumable at 0 through
	/// Subscription at 2.
	/// </summary>
	public const int TYPE_CONSUMABLE = 0;
	public const int TYPE_NONCONSUMABLE = 1;
	public const int TYPE_SUBSCRIPTION = 2;

	public enum ItemType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	[SerializeField]
	public List<InAppPurchaseItemEntry> PurchaseItems = new List<InAppPurchaseItemEntry>();
}
