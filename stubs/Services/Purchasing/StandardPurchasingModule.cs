// Stand-in for Unity IAP: UnityEngine.Purchasing.StandardPurchasingModule, the module of the platform's store. Here
// there is one store, the stand-in of UnityPurchasing.
namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule s_Instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return s_Instance;
        }
    }
}
