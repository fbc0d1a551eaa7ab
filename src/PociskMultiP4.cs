/*
 * Fires a splitting projectile that flies straight along local x at a fixed speed while its trail
 * shrinks. Once the trail is gone or it has hit three times, it releases its held fragments
 * pociskM4a and pociskM4b and destroys itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PociskMultiP4 : MonoBehaviour {
	public Transform trans;
	public GameObject AudioSource1o;
	public AudioClip boom;
	public GameObject pociskM4a;
	public GameObject pociskM4b;
	private float speed = 2f;
	public bool wyplute = false;
	public bool a = false;
	public bool a1 = false;
	public bool a2 = false;
	public float LicznaKolizji = 0;
	public TrailRenderer ogon;
	void Awake(){
		ogon=(TrailRenderer)gameObject.GetComponent(typeof(TrailRenderer));
		AudioSource1o = GameObject.Find("AudioSource1");
		AudioSource1o.audio.pitch = 1f;
		AudioSource1o.audio.PlayOneShot(boom, 0.4f);
		trans = gameObject.transform;
	}
	void Start(){
		// The instance name comes from the prefab name plus Instantiate's (Clone) suffix and picks
		// whether OrganizerM1 or OrganizerM2 counts the shot; any other name is counted by
		// neither.
		if(this.name == "Pocisk4L(Clone)"){
			OrganizerM1.Strzaly += 1;
			if(OrganizerM1.IDStrzalu < 10){
				OrganizerM1.IDStrzalu++;
			}else{
				OrganizerM1.IDStrzalu = 0;
			}
		}
		if(this.name == "Pocisk4R(Clone)"){
			OrganizerM2.Strzaly += 1;
			if(OrganizerM2.IDStrzalu < 10){
				OrganizerM2.IDStrzalu++;
			}else{
				OrganizerM2.IDStrzalu = 0;
			}
		}
	}
	void Update(){
		StartCoroutine(SkracanieOgona());
		trans.Translate(speed * Time.deltaTime, 0, 0);
	}
	public IEnumerator SkracanieOgona(){
		if(a1 == false){
			a1 = true;
			if(ogon.time > 0){
				ogon.time = ogon.time - 0.015f;
			}
			yield return new WaitForSeconds(0.01f);
			a1 = false;
		}
		if(ogon.time <= 0){
			StartCoroutine(Dostalem());
		}
	}
	public IEnumerator Dostalem(){
		// The fragments are activated and unparented before this object is destroyed, so they are
		// not removed along with it.
		pociskM4b.SetActive(true);
		pociskM4a.SetActive(true);
		pociskM4b.transform.parent = null;
		pociskM4a.transform.parent = null;
		yield return new WaitForSeconds(0.1f);
		Destroy(gameObject);
	}
	void OnTriggerEnter(Collider other){
		// Each Ufo hit, or ufo_male hit with a matching name, sends damage and counts; the third
		// one splits the projectile, and Pocisk4R sends Dostalem2 to ufo_male.
		if(other.gameObject.name == "Ufo"){
			LicznaKolizji += 1;
			other.gameObject.SendMessage("Dostalem");
			if(LicznaKolizji >= 3){
				StartCoroutine(Dostalem());
			}
		}else if(other.gameObject.name == "ufo_male" && this.name == "Pocisk4L(Clone)"){
			LicznaKolizji += 1;
			other.gameObject.SendMessage("Dostalem");
			if(LicznaKolizji >= 3){
				StartCoroutine(Dostalem());
			}
		}else if(other.gameObject.name == "ufo_male" && this.name == "Pocisk4R(Clone)"){
			LicznaKolizji += 1;
			other.gameObject.SendMessage("Dostalem2");
			if(LicznaKolizji >= 3){
				StartCoroutine(Dostalem());
			}
		}
	}
}
