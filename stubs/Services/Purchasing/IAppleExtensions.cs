// Stand-in for Unity IAP: UnityEngine.Purchasing.IAppleExtensions, the App Store part (deferred purchases, restore).
using System;

namespace UnityEngine.Purchasing
{
    public interface IAppleExtensions : IStoreExtension
    {
        void RegisterPurchaseDeferredListener(Action<Product> callback);
        void RestoreTransactions(Action<bool> callback);
    }
}
