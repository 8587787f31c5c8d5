/*
 * Sells a refill of lives through the GoogleIAB billing calls. A click queries the product's
 * inventory and starts its purchase, and a successful purchase sets lives to their maximum and
 * loads scene 1.
 */
using UnityEngine;

public class BuyLifeButton : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		GoogleIABManager.purchaseSucceededEvent += PurchasedSucceed;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	private void OnClick()
	{
		string[] SKUs = new string[]{"com.zalrono.whatistheanswer"};

		GoogleIAB.queryInventory(SKUs);

		GoogleIAB.purchaseProduct("com.zalrono.whatistheanswer");
	}

	private void PurchasedSucceed(GooglePurchase gp)
	{
		MasterController.instance.Life = MasterController.instance.MaxLife;
		// Unsubscribing after the first success stops a later purchase from running this handler
		// again.
		GoogleIABManager.purchaseSucceededEvent -= PurchasedSucceed;

		Application.LoadLevelAsync(1);
	}
}
