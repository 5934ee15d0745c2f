// Stand-in for Unity IAP: UnityEngine.Purchasing.GooglePlay, the name of Google Play in product ids.
namespace UnityEngine.Purchasing
{
    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }
}
