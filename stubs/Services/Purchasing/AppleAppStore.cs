// Stand-in for Unity IAP: UnityEngine.Purchasing.AppleAppStore, the name of the App Store in product ids.
namespace UnityEngine.Purchasing
{
    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }
}
