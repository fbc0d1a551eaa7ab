/*
 * Fires a physics-driven shell that explodes on touching a Player, Planeta or Ufo object, or after
 * nine seconds, spawning the bom1 effect under the PanelCenter object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Pocisk9 : MonoBehaviour {
	public Transform trans;
	public GameObject AudioSource1o;
	public AudioClip boom;
	public GameObject bom1;
	public bool a = false;
	public Transform PanelC;
	void Awake(){
		PanelC = GameObject.Find("PanelCenter").transform;
		this.name = "Pocisk2";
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
		// The launch strength is 1.8 times the shared Organizer.SilaPocisku1, applied once as an
		// impulse along local x.
		rigidbody.AddRelativeForce(new Vector3(Organizer.SilaPocisku1 * 1.8f, 0f, 0f), ForceMode.Impulse);
		yield return new WaitForSeconds(9f);
		Zabij();
	}
	void Zabij(){
		// The flag a stops a second explosion when a hit and the nine-second timer, or two hits,
		// reach Zabij before the object is gone.
		if(a == false){
			a = true;
			GameObject wybuch;
			wybuch=(GameObject)Instantiate(bom1, new Vector3(transform.position.x, transform.position.y, -0.02f), transform.rotation);
			wybuch.transform.parent = PanelC;
			wybuch.transform.localScale = new Vector3(1f,1f,1f);
			Destroy(gameObject);
		}
	}
	void Update(){

	}
	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag == "Player" || other.gameObject.tag == "Planeta"){
			Zabij();
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Ufo"){
			Zabij();
		}
	}
}
