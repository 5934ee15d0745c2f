using System;

/// <summary>
/// A product of the in-app purchase settings: its id and its type.
/// </summary>
[Serializable]
public class InAppPurchaseItemEntry
{
    public string ID;
    public InAppPurchaseSettings.ItemType Type;
}
