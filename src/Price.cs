/*
 * Describes a cost: a PriceType, an Amount and a store product ID for real-money prices,
 * serialized through protobuf-net. TagFormattedPrice builds the display text, and ToString and the
 * implicit string conversion both return it.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using ProtoBuf;
using System;

[System.Serializable]
[ProtoContract]
public class Price
{

	/// <summary>
	/// Protobuf reads fields by these numbers, so changing one breaks reading prices serialized
	/// before.
	/// </summary>
	[ProtoMember(1)]
	public PriceType PriceType;

	[ProtoMember(2)]
	public int Amount;

	[ProtoMember(3)]
	public string RealPriceID;

	[JsonIgnore(JsonIgnoreWhen.Serializing | JsonIgnoreWhen.Deserializing)]
	public string TagFormattedPrice {
		get {
			string tagFormattedPrice = string.Empty;
			// Token and Coin share coin formatting. A type without a case returns the empty
			// string.
			switch (PriceType) {
			case PriceType.Token:
			case PriceType.Coin:
				tagFormattedPrice = this.Amount.ToCoinFormattedString();
				break;
			case PriceType.RealMoney:
				Product product = IAPStoreProxy.GetProduct(this.RealPriceID);
				// If the store proxy returns no product, the fixed fallback text is shown instead.
				if (product != null)
					tagFormattedPrice = product.metadata.localizedPriceString;
				else
					tagFormattedPrice = "failed to load";
				break;
			case PriceType.VideoAD:
				tagFormattedPrice = "Free";
				break;
			}
			return tagFormattedPrice;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this instance is interactable.
	/// </summary>
	/// <value><c>true</c> if this instance is interactable; otherwise, <c>false</c>.</value>
	[JsonIgnore(JsonIgnoreWhen.Serializing | JsonIgnoreWhen.Deserializing)]
	public bool Interactable {
		get {
			switch (PriceType) {
			case PriceType.Token:
				return true;
			case PriceType.RealMoney:
				return true;
			case PriceType.Coin:
				return true;
			case PriceType.VideoAD:
				return true;
			default:
				return true;
			}
		}
	}

	public Price Clone()
	{
		return new Price() { PriceType = this.PriceType, Amount = this.Amount, RealPriceID = this.RealPriceID };
	}

	public override string ToString()
	{
		return TagFormattedPrice;
	}

	/// <summary>
	/// Example: Coin 100 minus 30 gives Coin 70. RealPriceID stays null.
	/// </summary>
	public static Price operator -(Price price, int amount)
	{
		return new Price { Amount = price.Amount - amount, PriceType = price.PriceType };
	}

	public static implicit operator string(Price price)
	{
		return price == null ? null : price.TagFormattedPrice;
	}

    public static implicit operator int(Price price)
    {
        return price == null ? 0 : price.Amount;
    }
}
