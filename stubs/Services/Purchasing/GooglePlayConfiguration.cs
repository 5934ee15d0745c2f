// Stand-in for Unity IAP: the Google Play setting of a ConfigurationBuilder. The key only goes to the log: the
// stand-in store checks no signatures.
namespace UnityEngine.Purchasing
{
    internal class GooglePlayConfiguration : IGooglePlayConfiguration
    {
        public void SetPublicKey(string key)
        {
            Debug.Log("[IAP] Google Play licence key set (" + (key ?? string.Empty).Length + " characters)");
        }
    }
}
