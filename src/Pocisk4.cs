/*
 * Fires a decelerating projectile that splits into the pocisk4a and pocisk4b prefabs and removes
 * itself, either 0.3 seconds after launch or on its first Ufo hit.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Pocisk4 : MonoBehaviour {
	public Transform trans;
	public GameObject AudioSource1o;
	public AudioClip boom;
	public GameObject pocisk4a;
	public GameObject pocisk4b;
	private float speed = 2f;
	public bool wyplute = false;
	public bool a = false;
	public bool a1 = false;
	public bool a2 = false;
	void Awake(){
		AudioSource1o = GameObject.Find("AudioSource1");
		AudioSource1o.audio.pitch = 1f;
		AudioSource1o.audio.PlayOneShot(boom, 0.4f);
		trans = gameObject.transform;
	}
	IEnumerator Start(){
		Organizer.Strzaly += 1;
		if(Organizer.IDStrzalu < 10){
			Organizer.IDStrzalu++;
		}else{
			Organizer.IDStrzalu = 0;
		}
		yield return new WaitForSeconds(0.3f);
		// wyplute is still false here, so this call spawns nothing; the split happens on the next
		// Update's call.
		Wypluwanie();
		wyplute = true;
	}
	void Update(){
		StartCoroutine(Move());
		Wypluwanie();
	}
	IEnumerator Move(){
		if(speed >= 0){
			if(a1 == false){
				a1 = true;
				speed = speed - 0.02f;
				yield return new WaitForSeconds(0.01f);
				a1 = false;
			}
		}
		trans.Translate(speed * Time.deltaTime, 0, 0);
	}
	void Wypluwanie(){
		// The flag a makes the split spawn the two children once, even though the object lingers
		// until the end of the frame after Destroy.
		if(wyplute == true && a == false){
			a = true;
			Instantiate(pocisk4a, trans.position, trans.rotation);
			Instantiate(pocisk4b, trans.position, trans.rotation);
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Ufo"){
			// Only the first Ufo contact deals damage; setting wyplute makes the next Update split
			// the projectile.
			if(a2 == false){
				a2 = true;
				other.gameObject.SendMessage("Dostalem");
				wyplute = true;
			}
		}
	}
}
