// Plain stand-in for the Google Play in-app billing plugin, which is not rebuilt: init reports billing as
// supported to its listeners, and queryInventory answers with those of the asked products that are owned.
// It answers unpaid: nothing is owned unless a test's own call adds a product to owned. No key is checked.
using System;
using System.Collections.Generic;
using System.Linq;

public class GoogleIAB {
	public static event Action billingSupported;
	public static event Action<string[]> inventoryQueried;
	public static List<string> owned = new List<string>();
	public static void init(string publicKey){
		if(billingSupported != null) billingSupported();
	}
	public static void queryInventory(string[] skus){
		if(inventoryQueried != null) inventoryQueried(skus.Where(owned.Contains).ToArray());
	}
}
