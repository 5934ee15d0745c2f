// Stand-in for Unity IAP: UnityEngine.Purchasing.IGooglePlayConfiguration, the Google Play setting (licence key).
namespace UnityEngine.Purchasing
{
    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetPublicKey(string key);
    }
}
