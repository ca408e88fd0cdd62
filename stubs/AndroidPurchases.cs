// Stand-in for the billing plugin's C# class AndroidPurchases: answers unpaid. PurchaseItem
// answers at once (inside the call) through purchaseCancelled, unless a test's own call
// setPaid(productId) marked that product paid: then through purchaseSucceeded. RestorePurchases
// answers the same way: purchaseSucceeded for each product set paid, purchaseCancelled if none.
using System;
using System.Collections.Generic;

public static class AndroidPurchases
{
	public static event Action<string> purchaseSucceeded;
	public static event Action<string> purchaseCancelled;

	// Host's handles: whether billing was started, each product asked, in order, and the products set paid.
	public static bool billingStarted;
	public static List<string> asked = new List<string>();
	public static HashSet<string> paid = new HashSet<string>();

	public static void StartInAppBilling()
	{
		billingStarted = true;
	}

	public static void PurchaseItem(string productId)
	{
		asked.Add(productId);
		if (paid.Contains(productId))
		{
			if (purchaseSucceeded != null) purchaseSucceeded(productId);
		}
		else
		{
			if (purchaseCancelled != null) purchaseCancelled(productId);
		}
	}

	public static void RestorePurchases()
	{
		if (paid.Count == 0)
		{
			if (purchaseCancelled != null) purchaseCancelled(string.Empty);
			return;
		}
		foreach (string productId in new List<string>(paid))
		{
			if (purchaseSucceeded != null) purchaseSucceeded(productId);
		}
	}

	// A test's own call: the next purchases of productId are paid.
	public static void setPaid(string productId)
	{
		paid.Add(productId);
	}
}
