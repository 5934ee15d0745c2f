// Stand-in for Unity IAP: UnityEngine.Purchasing.ProductType, the kind of a product in the store.
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }
}
