// Stand-in for Unity IAP: UnityEngine.Purchasing.ConfigurationBuilder, the products and settings the store starts with.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder
    {
        private readonly GooglePlayConfiguration m_GooglePlay = new GooglePlayConfiguration();

        internal readonly List<Product> Products = new List<Product>();

        private ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>The store-specific setting of that type; the stand-in has the Google Play one.</summary>
        public T Configure<T>() where T : IStoreConfiguration
        {
            return (T)(IStoreConfiguration)m_GooglePlay;
        }

        public void AddProduct(string id, ProductType type, IDs storeIDs)
        {
            Products.Add(new Product(new ProductDefinition(id, type), storeIDs));
        }
    }
}
