/*
 * Checks MainClass's two purchase paths, the Windows Phone store buy and the PayPal buy. Each path
 * must raise only its fail event while the product is unpaid. After the product is marked paid, it
 * must raise only its success event with the purchase data. Handlers are attached before the calls
 * and detached afterwards, so the shared instance keeps no listeners once the test ends.
 */
using System;
using System.Collections.Generic;
using BuyRMBClient;
using PayPal;
using Windows.ApplicationModel.Store;
using Xunit;

namespace Tests
{
	// Both tests use the one MainClass instance, so they stay in this class (run one after the other).
	public class BuyRMBClientTests
	{
		[Fact]
		public void BuyWPFailsUnpaidAndHandsOnTheStoreReceiptWhenPaid()
		{
			MainClass buy = MainClass.GetInstence();
			List<string> heard = new List<string>();
			Action<string> success = heard.Add;
			Action fail = () => heard.Add("fail");
			buy.BuyWPSuccess += success;
			buy.BuyWPFail += fail;
			buy.BuyWP("gold_100");
			// Marking the product paid in the store is what lets the second BuyWP call succeed;
			// the first call, made before this, gives "fail".
			CurrentApp.MarkPaid("gold_100");
			buy.BuyWP("gold_100");
			buy.BuyWPSuccess -= success;
			buy.BuyWPFail -= fail;

			Assert.Equal(2, heard.Count);
			Assert.Equal("fail", heard[0]);
			// The success string carries the store receipt, which names the product as
			// ProductId="gold_100".
			Assert.Contains("ProductId=\"gold_100\"", heard[1]);
			// Once the receipt has been handed on, the product's license is expected to be
			// inactive.
			Assert.False(CurrentApp.LicenseInformation.ProductLicenses["gold_100"].IsActive);
		}

		[Fact]
		public void BuyPayPalFailsUnpaidAndHandsOnTheTransactionPayerAndTokenWhenPaid()
		{
			MainClass buy = MainClass.GetInstence();
			List<string[]> heard = new List<string[]>();
			Action<string, string, string> success = (transactionId, payerId, token) => heard.Add(new[] { transactionId, payerId, token });
			Action fail = () => heard.Add(null);
			buy.BuyPayPalSuccess += success;
			buy.BuyPayPalFail += fail;
			buy.BuyPayPal("gold_100", 499, "100 gold", "A pile of gold", "USD");
			// Marking the product paid with PayPalClient is what lets the second BuyPayPal call
			// succeed; the first call records null through the fail handler.
			PayPalClient.MarkPaid("gold_100");
			buy.BuyPayPal("gold_100", 499, "100 gold", "A pile of gold", "USD");
			buy.BuyPayPalSuccess -= success;
			buy.BuyPayPalFail -= fail;

			Assert.Equal(2, heard.Count);
			Assert.Null(heard[0]);
			// All three values, the transaction id, payer id and token, must be present and
			// non-empty.
			Assert.All(heard[1], part => Assert.False(string.IsNullOrEmpty(part)));
		}
	}
}
