// Stand-in for Unity IAP: UnityEngine.Purchasing.ProductDefinition, a product's id in the game and its kind.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; }
        public ProductType type { get; }
    }
}
