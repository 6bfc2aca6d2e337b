// Stand-in for the Android in-app billing service the game's activity hands out (Google Play
// billing is not rebuilt). Set-up and inventory succeed, in-app billing is supported, nothing is
// owned, and every purchase flow finishes unpaid with the error result 6, never 0 (paid) or 7
// (already owned). Only a test's own call to MarkPaid lets the next purchase of a product through.
using System.Collections.Generic;
using UnityEngine;

namespace com.android.vending.billing
{
	public sealed class BillingService
	{
		private const int ResultOk = 0;
		private const int ResultError = 6;
		private const int ResultNotOwned = 8;

		private static readonly HashSet<string> paid = new HashSet<string>();
		// Purchases stay with the account, whichever service object asks.
		private static readonly HashSet<string> owned = new HashSet<string>();
		private bool setupFinished;
		private bool inventoryFinished;
		private bool purchaseFinished;
		private int purchaseResult = -1;
		private bool consumeFinished;
		private int consumeResult = -1;

		/// <summary>For tests only: the next purchase of the product is paid.</summary>
		public static void MarkPaid(string sku)
		{
			paid.Add(sku);
		}

		public void inAppBillingInit(object activity, string base64EncodedPublicKey)
		{
		}

		public void inAppBillingRelease()
		{
		}

		public void startSetup()
		{
			setupFinished = true;
			inventoryFinished = true;
		}

		public bool getSetupFinished() { return setupFinished; }
		public bool getSetupResult() { return setupFinished; }
		public bool getInAppSupported() { return true; }
		public bool getSubscriptionsSupported() { return false; }

		public void startInventorySetup()
		{
			inventoryFinished = true;
		}

		public bool getInventoryFinished() { return inventoryFinished; }

		public bool checkInventoryPurchase(string sku)
		{
			return sku != null && owned.Contains(sku);
		}

		public void startPurchaseFlow(object activity, string sku, int requestCode, string payload)
		{
			purchaseFinished = true;
			purchaseResult = paid.Remove(sku) ? ResultOk : ResultError;
			if (purchaseResult == ResultOk)
			{
				owned.Add(sku);
			}
			Debug.Log("BillingService: purchase of " + sku + " -> " + purchaseResult);
		}

		public bool getPurchaseFinished() { return purchaseFinished; }
		public int getPurchaseResult() { return purchaseResult; }
		public bool checkPurchase() { return false; }

		public void startConsume()
		{
			consumeFinished = true;
			consumeResult = ResultNotOwned;
		}

		public void startConsumeById(string sku)
		{
			consumeFinished = true;
			consumeResult = owned.Remove(sku) ? ResultOk : ResultNotOwned;
		}

		public bool getConsumeFinished() { return consumeFinished; }
		public int getConsumeResult() { return consumeResult; }
		public string getPurchaseString() { return string.Empty; }
		public string getPurchaseOrderId() { return string.Empty; }
		public string getPurchaseSignature() { return string.Empty; }
		public string getConsumePurchaseString() { return string.Empty; }
		public string getConsumePurchaseOrderId() { return string.Empty; }
	}
}
