// Stand-in for Unity IAP: UnityEngine.Purchasing.IStoreConfiguration, a store-specific setting of the builder.
namespace UnityEngine.Purchasing
{
    public interface IStoreConfiguration
    {
    }
}
