// Stand-in for the Windows Phone Store in-app purchase API (Windows.ApplicationModel.Store: CurrentApp, its
// license information and purchase receipts), as 001_BuyRMBClient calls it. Billing: every purchase answers
// unpaid (no receipt, license not active) unless a test has called CurrentApp.MarkPaid for that product.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Windows.ApplicationModel.Store
{
	public class ProductLicense
	{
		public bool IsActive { get; internal set; }
	}

	public class LicenseInformation
	{
		private readonly Dictionary<string, ProductLicense> productLicenses = new Dictionary<string, ProductLicense>();

		/// <summary>One license per product ever asked for; inactive until a paid purchase, again after fulfillment.</summary>
		public IReadOnlyDictionary<string, ProductLicense> ProductLicenses { get { return productLicenses; } }

		internal ProductLicense For(string productId)
		{
			ProductLicense license;
			if (!productLicenses.TryGetValue(productId, out license))
			{
				license = new ProductLicense();
				productLicenses[productId] = license;
			}
			return license;
		}
	}

	public static class CurrentApp
	{
		private static readonly HashSet<string> paid = new HashSet<string>();

		public static LicenseInformation LicenseInformation { get; } = new LicenseInformation();

		/// <summary>Test hook: the next purchase of productId goes through as paid.</summary>
		public static void MarkPaid(string productId)
		{
			paid.Add(productId);
		}

		/// <summary>
		/// Asks to buy productId. Unpaid: the license stays inactive and the receipt is empty. Paid: the license
		/// becomes active and the receipt (when asked for) names the product, a new receipt id and the date.
		/// </summary>
		public static Task<string> RequestProductPurchaseAsync(string productId, bool includeReceipt)
		{
			ProductLicense license = LicenseInformation.For(productId);
			if (!paid.Remove(productId))
			{
				return Task.FromResult(string.Empty);
			}
			license.IsActive = true;
			string date = DateTime.UtcNow.ToString("o");
			return Task.FromResult(includeReceipt
				? "<Receipt Version=\"1.0\" ReceiptDate=\"" + date + "\"><ProductReceipt Id=\"" + Guid.NewGuid() + "\" ProductId=\"" + productId + "\" PurchaseDate=\"" + date + "\" ProductType=\"Consumable\" /></Receipt>"
				: string.Empty);
		}

		/// <summary>Marks a bought consumable as delivered, so it can be bought again.</summary>
		public static void ReportProductFulfillment(string productId)
		{
			LicenseInformation.For(productId).IsActive = false;
		}
	}
}
