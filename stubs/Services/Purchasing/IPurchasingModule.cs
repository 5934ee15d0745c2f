// Stand-in for Unity IAP: UnityEngine.Purchasing.IPurchasingModule, the stores a builder is made for.
namespace UnityEngine.Purchasing
{
    public interface IPurchasingModule
    {
    }
}
