using System;
using PayPal;
using Windows.ApplicationModel.Store;

namespace BuyRMBClient
{
	public class MainClass
	{
		public static MainClass _mainClass = null;

		private MainClass()
		{
			
		}

		/// <summary>
		/// Creates the instance on first call and returns that same object afterwards, since the
		/// private constructor blocks outside construction.
		/// </summary>
		public static MainClass GetInstence()
		{
			if(_mainClass == null)
			{
				_mainClass = new MainClass();
			}
			return _mainClass;
		}

		/// <summary>
		/// Each event stays null until a handler is added.
		/// </summary>
		public event Action<string> BuyWPSuccess;
		public event Action BuyWPFail;
		public event Action<string,string,string> BuyPayPalSuccess;
		public event Action BuyPayPalFail;

		/// <summary>
		/// Buys the store product key; a bought product is reported fulfilled so it can be bought again,
		/// and its receipt goes to BuyWPSuccess.
		/// </summary>
		public async void BuyWP(string key)
		{
			string receipt = await CurrentApp.RequestProductPurchaseAsync(key, true);
			if (CurrentApp.LicenseInformation.ProductLicenses[key].IsActive)
			{
				CurrentApp.ReportProductFulfillment(key);
				BuyWPSuccess?.Invoke(receipt);
			}
			else
			{
				BuyWPFail?.Invoke();
			}
		}

		/// <summary>
		/// price is in hundredths of the currency named by symbol (the shop shows price / 100).
		/// </summary>
		public async void BuyPayPal(string ID,int price,string name,string text,string symbol)
		{
			Payment payment = new Payment { Amount = price / 100m, Currency = symbol, ItemName = name, Description = text, ItemId = ID };
			PaymentResult result = await PayPalClient.PayAsync(payment);
			if (result.Status == PaymentStatus.Completed)
			{
				BuyPayPalSuccess?.Invoke(result.TransactionId, result.PayerId, result.Token);
			}
			else
			{
				BuyPayPalFail?.Invoke();
			}
		}
	}
}
