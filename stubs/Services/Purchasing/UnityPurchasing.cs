// Stand-in for Unity IAP: UnityEngine.Purchasing.UnityPurchasing, which starts the store. The store here answers
// unpaid: it starts with the products it is given and prices them, every purchase fails as not paid, and a restore
// finds nothing. Only a test may have a purchase paid, through PayNextPurchase, which the game never calls.
namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        private static bool s_PayNext;

        /// <summary>Starts the store: the listener hears OnInitialized, or OnInitializeFailed when it has nothing to sell.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.Products.Count == 0)
            {
                Debug.Log("[IAP] no products to sell");
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            StandInStore store = new StandInStore(listener, builder.Products);
            listener.OnInitialized(store, store);
        }

        /// <summary>Test hook, never called by the game: the next purchase is paid.</summary>
        public static void PayNextPurchase()
        {
            s_PayNext = true;
        }

        /// <summary>Whether the purchase now made is paid; a payment serves one purchase.</summary>
        internal static bool TakePayment()
        {
            bool paid = s_PayNext;
            s_PayNext = false;
            return paid;
        }
    }
}
