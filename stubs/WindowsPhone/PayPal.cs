// Stand-in for the PayPal payment API that 001_BuyRMBClient calls: a payment (amount, currency, item name,
// description, item id) is put to PayPal and comes back with a status, transaction id, payer id and token.
// Billing: every payment answers cancelled (token only) unless a test has called PayPalClient.MarkPaid for that item.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PayPal
{
	public class Payment
	{
		public decimal Amount;
		public string Currency;
		public string ItemName;
		public string Description;
		public string ItemId;
	}

	public enum PaymentStatus
	{
		Completed,
		Cancelled,
	}

	public class PaymentResult
	{
		public PaymentStatus Status;
		public string TransactionId;
		public string PayerId;
		public string Token;
	}

	public static class PayPalClient
	{
		private static readonly HashSet<string> paid = new HashSet<string>();

		/// <summary>Test hook: the next payment for itemId is completed by a payer.</summary>
		public static void MarkPaid(string itemId)
		{
			paid.Add(itemId);
		}

		/// <summary>
		/// Every payment gets a token; an unpaid one is cancelled, a paid one is completed with a new transaction
		/// id and the payer's id.
		/// </summary>
		public static Task<PaymentResult> PayAsync(Payment payment)
		{
			PaymentResult result = new PaymentResult { Token = "EC-" + NewId(17) };
			if (!paid.Remove(payment.ItemId))
			{
				result.Status = PaymentStatus.Cancelled;
			}
			else
			{
				result.Status = PaymentStatus.Completed;
				result.TransactionId = NewId(17);
				result.PayerId = NewId(13);
			}
			return Task.FromResult(result);
		}

		private static string NewId(int length)
		{
			return Guid.NewGuid().ToString("N").Substring(0, length).ToUpperInvariant();
		}
	}
}
