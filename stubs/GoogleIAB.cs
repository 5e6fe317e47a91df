// Stand-in for the Google Play in-app billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo) that Myymala calls. It never takes money: billing is reported supported, the
// inventory lists the catalogue below with no purchases, and every purchase fails unless a test
// has called GoogleIAB.testSucceedNextPurchase().
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public string productId { get; private set; }

	public GooglePurchase(string productId)
	{
		this.productId = productId;
	}
}

public class GoogleSkuInfo
{
	public string productId { get; private set; }
	public string title { get; private set; }
	public string price { get; private set; }
	public string description { get; private set; }

	public GoogleSkuInfo(string productId, string title, string price, string description)
	{
		this.productId = productId;
		this.title = title;
		this.price = price;
		this.description = description;
	}
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void reset()
	{
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		purchaseSucceededEvent = null;
		consumePurchaseFailedEvent = null;
	}

	internal static void billingSupported()
	{
		if (billingSupportedEvent != null) billingSupportedEvent();
	}

	internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
	}

	internal static void purchaseSucceeded(GooglePurchase purchase)
	{
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
	}

	internal static void consumePurchaseFailed(string error)
	{
		if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
	}
}

public static class GoogleIAB
{
	// productId, title, price, description
	private static readonly string[,] catalogue = {
		{ "submachinegun", "Submachine gun", "$0.99", "Unlimited submachine gun ammo" },
		{ "machinegun", "Machine gun", "$1.49", "Unlimited machine gun ammo" },
		{ "shotgun", "Shotgun", "$1.99", "Unlimited shotgun ammo" },
		{ "mortar", "Mortar", "$2.49", "Unlimited mortar rounds" },
		{ "coinsa100000", "100000 coins", "$0.99", "100000 coins" },
	};

	private static List<GooglePurchase> owned = new List<GooglePurchase>();
	private static bool succeedNextPurchase;

	// For tests only: the next purchaseProduct call succeeds.
	public static void testSucceedNextPurchase()
	{
		succeedNextPurchase = true;
	}

	// The host's fresh start: no listeners, nothing owned.
	internal static void reset()
	{
		GoogleIABManager.reset();
		owned.Clear();
		succeedNextPurchase = false;
	}

	/// <summary>
	/// The key is ignored and billing is always reported supported, at once; the plug-in asks
	/// Google Play and answers later through its events.
	/// </summary>
	public static void init(string publicKey)
	{
		GoogleIABManager.billingSupported();
	}

	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> found = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
			for (int i = 0; i < catalogue.GetLength(0); i++)
				if (catalogue[i, 0] == sku)
					found.Add(new GoogleSkuInfo(catalogue[i, 0], catalogue[i, 1], catalogue[i, 2], catalogue[i, 3]));
		GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(owned), found);
	}

	public static void purchaseProduct(string sku)
	{
		// Without the test flag the call just returns and raises no event, so listeners hear of
		// neither success nor failure; the plug-in reports a failed purchase through its manager.
		if (!succeedNextPurchase)
			return;
		succeedNextPurchase = false;
		GooglePurchase purchase = new GooglePurchase(sku);
		owned.Add(purchase);
		GoogleIABManager.purchaseSucceeded(purchase);
	}

	public static void consumeProduct(string sku)
	{
		int i = owned.FindIndex(p => p.productId == sku);
		if (i < 0)
		{
			GoogleIABManager.consumePurchaseFailed("Item not owned: " + sku);
			return;
		}
		owned.RemoveAt(i);
	}
}
