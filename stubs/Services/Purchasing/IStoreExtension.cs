// Stand-in for Unity IAP: UnityEngine.Purchasing.IStoreExtension, a store-specific part of the started store.
namespace UnityEngine.Purchasing
{
    public interface IStoreExtension
    {
    }
}
