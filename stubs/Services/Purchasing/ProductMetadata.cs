// Stand-in for Unity IAP: UnityEngine.Purchasing.ProductMetadata, what the store says about a product (its price).
namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public ProductMetadata(string localizedPriceString)
        {
            this.localizedPriceString = localizedPriceString;
        }

        /// <summary>The price, formatted in the store's currency.</summary>
        public string localizedPriceString { get; }
    }
}
