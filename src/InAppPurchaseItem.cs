/*
 * Holds one purchasable item's ID, type, price and load state, and raises OnPriceChanged or
 * OnStateChanged whenever Price or IsLoading is set, even to the same value.
 */
using System;


using UnityEngine;
using ActionManagment;



public class InAppPurchaseItem
{
	public string ID;
	public InAppPurchaseSettings.ItemType Type;
	private float price;


	public bool Loaded;
	public string Name;
	public string CurrencyCode;

	/// <summary>
	/// Both events start with an empty handler, so the setters invoke them without a null check;
	/// ClearEvents restores that state and drops every subscriber.
	/// </summary>
	public event Action OnStateChanged = ()=>{};
	public event Action OnPriceChanged = ()=>{};

	public float Price
	{
		get
		{
			return price;
		}
		set
		{
			price = value;
			OnPriceChanged();
		}
	}


	private bool isLoading;

	public bool IsLoading
	{
		get
		{
			return isLoading;
		}
		set
		{
			isLoading = value;
			OnStateChanged();
		}
	}
	public InAppPurchaseItem()
	{
		ID = "null";
		Type = InAppPurchaseSettings.ItemType.Consumable;
		Price =  -1;
		CurrencyCode = string.Empty;
		
	}

	public void ClearEvents()
	{
		OnStateChanged = ()=>{};
		OnPriceChanged = ()=>{};
	}

	public void Update()
	{

	}



	public override string ToString()
	{
		return ID + " " +Type + " " + Price;
	}
}
