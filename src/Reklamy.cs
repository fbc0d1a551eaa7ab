/*
 * Connects to Google Play billing and retries until the listener reports success, then queries the
 * MojIdProdutu product. A purchase reported by the listener sets the static flag and removes the
 * AdMob banner.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Reklamy : MonoBehaviour {
	public static bool reklamyWylaczone = false;
	public GoogleIABEventListener GoogleIabListSkt;
	public string MojIdProdutu = "remove_ad_cr_evledor";
	public bool JestOkR;
	void Start(){
		reklamyWylaczone = true;
	}
	//-------------------ADD-------------------
	public IEnumerator SprawdzajPolaczenieZSklepem(){
		bool prawda = true;
		// JestOkR stops further attempts once one succeeds; a failed try waits 1 + 7 seconds and
		// restarts itself through p1 and p2.
		if(JestOkR == false){
			//------------------------------------------
			string licencjaRSA = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			GoogleIAB.init(licencjaRSA);
			//------------------------------------------
			yield return new WaitForSeconds(1f);
			if(GoogleIabListSkt.JestOk == prawda){
				JestOkR = true;
				string[] skus = new string[]{MojIdProdutu};
				GoogleIAB.queryInventory(skus);
			}
			yield return new WaitForSeconds(7f);
			if(JestOkR == false){
				p1();
			}
		}
	}
	public void p1(){
		p2();
	}
	public void p2(){
		StartCoroutine(SprawdzajPolaczenieZSklepem());
	}
	//-------------------ADD-------------------
	void Update(){
		bool prawda = true;
		// kupiony is cleared right after it is read, so each reported purchase is handled once.
		if(GoogleIabListSkt.kupiony == prawda){
			GoogleIabListSkt.kupiony = false;
			JestKupiony();
		}
	}
	public void JestKupiony(){
		reklamyWylaczone = true;
		AdMobAndroid.destroyBanner();
	}
}
