// Stand-in for Unity IAP: UnityEngine.Purchasing.Product, a product of the started store.
namespace UnityEngine.Purchasing
{
    public class Product
    {
        internal Product(ProductDefinition definition, IDs storeIDs)
        {
            this.definition = definition;
            StoreIDs = storeIDs;
        }

        internal IDs StoreIDs { get; }

        public ProductDefinition definition { get; }

        /// <summary>Given by the store when it starts; null before.</summary>
        public ProductMetadata metadata { get; internal set; }

        /// <summary>True once the product has been paid for.</summary>
        public bool hasReceipt { get; internal set; }
    }
}
