// Stand-in for Unity IAP: the started store behind IStoreController and its extensions. Every product is priced at
// the stand-in price; a purchase the test has not paid for fails as PaymentDeclined; a restore finds nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    internal class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        internal const string Price = "$0.99";

        private readonly IStoreListener m_Listener;

        public StandInStore(IStoreListener listener, List<Product> products)
        {
            m_Listener = listener;
            foreach (Product product in products)
            {
                // Every product gets the one fixed price, unlike Unity IAP, which takes each price
                // from the store.
                product.metadata = new ProductMetadata(Price);
                Debug.Log("[IAP] product " + product.definition.id + " (" + product.definition.type + ", Google Play "
                    + product.StoreIDs.For(GooglePlay.Name) + ") at " + Price);
            }
            this.products = new ProductCollection(products);
        }

        public ProductCollection products { get; }

        public void InitiatePurchase(string productId)
        {
            InitiatePurchase(productId, null);
        }

        public void InitiatePurchase(string productId, string payload)
        {
            Product product = products.WithID(productId);
            if (product == null)
            {
                Debug.Log("[IAP] purchase of " + productId + ": no such product");
                m_Listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            if (!UnityPurchasing.TakePayment())
            {
                Debug.Log("[IAP] purchase of " + productId + ": not paid");
                m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            Debug.Log("[IAP] purchase of " + productId + ": paid");
            product.hasReceipt = true;
            // The listener's answer is ignored, unlike Unity IAP, where Pending keeps the purchase
            // open until it is confirmed.
            m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return (T)(IStoreExtension)this;
        }

        public void RegisterPurchaseDeferredListener(Action<Product> callback)
        {
            // No purchase is ever deferred here.
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            Debug.Log("[IAP] restore: nothing to restore");
            callback(true);
        }
    }
}
