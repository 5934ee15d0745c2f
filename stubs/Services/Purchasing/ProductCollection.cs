// Stand-in for Unity IAP: UnityEngine.Purchasing.ProductCollection, the products of the started store.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ProductCollection
    {
        private readonly List<Product> m_Products;

        internal ProductCollection(List<Product> products)
        {
            m_Products = products;
        }

        /// <summary>The product with that id in the game, or null.</summary>
        public Product WithID(string id)
        {
            return m_Products.Find(p => p.definition.id == id);
        }
    }
}
