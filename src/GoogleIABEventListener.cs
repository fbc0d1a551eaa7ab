using UnityEngine;

// Listens to the billing plugin for Reklamy: billing supported sets JestOk; an inventory answer that holds an
// owned product sets kupiony.
[System.Serializable]
public class GoogleIABEventListener : MonoBehaviour {
	public bool JestOk;
	public bool kupiony;
	void Awake(){
		GoogleIAB.billingSupported += BillingSupported;
		GoogleIAB.inventoryQueried += InventoryQueried;
	}
	void BillingSupported(){
		JestOk = true;
	}
	void InventoryQueried(string[] ownedSkus){
		if(ownedSkus.Length > 0){
			kupiony = true;
		}
	}
}
