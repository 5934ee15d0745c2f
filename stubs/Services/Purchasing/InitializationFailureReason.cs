// Stand-in for Unity IAP: UnityEngine.Purchasing.InitializationFailureReason, why the store did not start.
namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }
}
