// Stand-in for Unity IAP (UnityEngine.Purchasing), the billing product: a product as the store
// describes it, made by the host. Nothing can be bought here.
namespace UnityEngine.Purchasing
{
	public class ProductMetadata
	{
		public readonly string localizedPriceString;

		public ProductMetadata (string localizedPriceString)
		{
			this.localizedPriceString = localizedPriceString;
		}
	}

	public class Product
	{
		public readonly ProductMetadata metadata;

		public Product (string localizedPriceString)
		{
			metadata = new ProductMetadata (localizedPriceString);
		}
	}
}
