// Stands in for the Google Play Billing service: it knows the game's products, but no purchase goes through and a restore finds nothing owned.
using System;
using System.Collections.Generic;

public static class GooglePlayBilling
{
	public enum ResponseCode
	{
		OK,
		UserCanceled,
		BillingUnavailable,
		ItemUnavailable,
		ItemAlreadyOwned,
	}

	public class BillingResult
	{
		public ResponseCode responseCode;
		public string debugMessage;

		public BillingResult(ResponseCode code, string message)
		{
			responseCode = code;
			debugMessage = message;
		}
	}

	public class ProductDetails
	{
		public string productId;
		public string name;
		public string formattedPrice;

		public ProductDetails(string id, string productName, string price)
		{
			productId = id;
			name = productName;
			formattedPrice = price;
		}
	}

	private static readonly ProductDetails[] catalogue =
	{
		new ProductDetails("cthulhu", "Cthulhu", "$1.99"),
		new ProductDetails("ithaqua", "Ithaqua", "$1.99"),
		new ProductDetails("nyarlathotep", "Nyarlathotep", "$2.99"),
	};

	private static readonly HashSet<string> owned = new HashSet<string>();

	// Answers with the details of the known products among productIds.
	public static void QueryProductDetails(IList<string> productIds, Action<BillingResult, List<ProductDetails>> listener)
	{
		List<ProductDetails> found = new List<ProductDetails>();
		foreach (ProductDetails product in catalogue)
		{
			if (productIds.Contains(product.productId))
			{
				found.Add(product);
			}
		}
		listener(new BillingResult(ResponseCode.OK, string.Empty), found);
	}

	// Starts a purchase; the answer lists the products bought, which is always none.
	public static void LaunchBillingFlow(string productId, Action<BillingResult, List<string>> listener)
	{
		if (FindProduct(productId) == null)
		{
			listener(new BillingResult(ResponseCode.ItemUnavailable, "The product " + productId + " is not available for purchase."), new List<string>());
		}
		else if (owned.Contains(productId))
		{
			listener(new BillingResult(ResponseCode.ItemAlreadyOwned, "The product " + productId + " is already owned."), new List<string>());
		}
		else
		{
			// Every known product that is not owned is answered with BillingUnavailable, so no
			// purchase ever goes through here, unlike Google Play, where a purchase can complete.
			listener(new BillingResult(ResponseCode.BillingUnavailable, "The Google Play Store is not available: purchases cannot be made."), new List<string>());
		}
	}

	// Answers with the product ids the account owns.
	public static void QueryPurchases(Action<BillingResult, List<string>> listener)
	{
		listener(new BillingResult(ResponseCode.OK, string.Empty), new List<string>(owned));
	}

	public static bool IsOwned(string productId)
	{
		return productId != null && owned.Contains(productId);
	}

	// For tests only: makes the account own that product.
	public static void MarkOwnedForTest(string productId)
	{
		if (FindProduct(productId) == null)
		{
			throw new ArgumentException("Unknown product id: " + productId);
		}
		owned.Add(productId);
	}

	// For tests only: the account owns nothing again.
	public static void ClearOwnedForTest()
	{
		owned.Clear();
	}

	private static ProductDetails FindProduct(string productId)
	{
		foreach (ProductDetails product in catalogue)
		{
			if (product.productId == productId)
			{
				return product;
			}
		}
		return null;
	}
}
