// Stand-in for the Google Play billing plugin. It never charges: a purchase is answered unpaid and
// raises no success. Only a test's own call raises purchaseSucceededEvent.
using UnityEngine;

public class GooglePurchase
{
}

public static class GoogleIAB
{
	public static void init(string publicKey)
	{
	}

	public static void queryInventory(string[] skus)
	{
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("billing: " + sku + " is not paid");
	}
}

public static class GoogleIABManager
{
	public static event System.Action<GooglePurchase> purchaseSucceededEvent;

	// For tests only: the stand-in itself never calls this.
	public static void RaisePurchaseSucceededForTest()
	{
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(new GooglePurchase());
	}
}
