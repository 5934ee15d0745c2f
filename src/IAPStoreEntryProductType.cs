/// <summary>
/// The purchase type connected to the pushProduct
/// </summary>
public enum IAPStoreEntryProductType
{
    /// <summary>
    /// Consumable is the zero value, so an unset product type means Consumable.
    /// </summary>
    Consumable,
    NonConsumable,
    Subscription
}
