// Stand-in for Unity IAP: UnityEngine.Purchasing.PurchaseEventArgs, a paid purchase handed to the listener.
namespace UnityEngine.Purchasing
{
    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }
}
