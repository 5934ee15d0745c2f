// Stand-in for Unity IAP: UnityEngine.Purchasing.IExtensionProvider, hands out the store-specific parts.
namespace UnityEngine.Purchasing
{
    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }
}
