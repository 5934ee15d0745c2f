// Stand-in for Unity IAP: UnityEngine.Purchasing.PurchaseProcessingResult, the listener's answer to a paid purchase.
namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }
}
