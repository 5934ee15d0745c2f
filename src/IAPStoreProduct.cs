using System;
using UnityEngine.Purchasing;

/// <summary>
/// A product of the store: its id in the game, its type, and its ids in each store.
/// </summary>
[Serializable]
public class IAPStoreProduct
{
    public string ID;
    public ProductType Type;
    public string IPhoneID;
    public string GoogleID;
}
