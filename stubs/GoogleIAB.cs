// Stand-in for the billing plug-in. No store is reached, and it answers unpaid: a purchase fails and
// the inventory holds nothing. Only a test's own call may set answerPaid; then a purchase succeeds
// and its product is owned from then on. The key given to init is neither checked nor kept. Answers
// come on the next frame, as a store's do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase {
	public string productId;

	public override string ToString () {
		return "purchase " + productId;
	}
}

public class GoogleSkuInfo {
	public string productId;

	public override string ToString () {
		return "sku " + productId;
	}
}

public static class GoogleIAB {
	public static bool answerPaid;
	public static readonly HashSet<string> owned = new HashSet<string>();

	public static void init (string publicKey) {
		Debug.Log("billing: init");
	}

	public static void queryInventory (string[] skus) {
		Debug.Log("billing: query inventory");
		List<GooglePurchase> purchases = skus.Where(sku => answerPaid && owned.Contains(sku)).Select(sku => new GooglePurchase { productId = sku }).ToList();
		List<GoogleSkuInfo> details = skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList();
		Engine.later.Enqueue(() => GoogleIABManager.queryInventorySucceeded(purchases, details));
	}

	public static void purchaseProduct (string sku, string developerPayload) {
		Debug.Log("billing: purchase " + sku);
		if (answerPaid) {
			owned.Add(sku);
			Engine.later.Enqueue(() => GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = sku }));
		} else {
			Engine.later.Enqueue(() => GoogleIABManager.purchaseFailed("unpaid", 1));
		}
	}
}

public static class GoogleIABManager {
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	internal static void purchaseSucceeded (GooglePurchase purchase) {
		Debug.Log("billing: purchase succeeded");
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
	}

	internal static void purchaseFailed (string error, int errorcode) {
		Debug.Log("billing: purchase failed");
		if (purchaseFailedEvent != null) purchaseFailedEvent(error, errorcode);
	}

	internal static void queryInventorySucceeded (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
	}
}

namespace Prime31 {

	public static class Utils {
		// Writes the object, or a list's items, one a line.
		public static void logObject (object obj) {
			IEnumerable items = obj as IEnumerable;
			if (items == null) Debug.Log(obj);
			else foreach (object item in items) Debug.Log(item);
		}
	}
}
