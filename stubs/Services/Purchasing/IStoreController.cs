// Stand-in for Unity IAP: UnityEngine.Purchasing.IStoreController, the started store: its products and purchases.
namespace UnityEngine.Purchasing
{
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
        void InitiatePurchase(string productId, string payload);
    }
}
