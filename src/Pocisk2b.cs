/*
 * Moves a projectile that circles the origin for one second, then switches to physics with an
 * impulse and is destroyed five seconds later. While alive it damages Ufo-tagged objects it passes
 * through.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Pocisk2b : MonoBehaviour {
	public Transform trans;
	public float naliczanie = 0;
	public bool koniecPaliwa = false;
	public float liczbaKolizi = 0;
	IEnumerator Start(){
		trans = gameObject.transform;
		yield return new WaitForSeconds(1f);
		koniecPaliwa = true;
		((Behaviour)GetComponent(typeof(FauxGravityBody))).enabled = true;
		rigidbody.isKinematic = false;
		rigidbody.AddRelativeForce(2, 0, 0, ForceMode.Impulse);
		yield return new WaitForSeconds(5f);
		Destroy(gameObject);
	}
	void Update(){
		if(koniecPaliwa == false){
			trans.RotateAround(Vector3.zero, new Vector3(0, 0, -1), 120 * Time.deltaTime);
		}
		Vector3 p = trans.position;
		p.z = 0;
		trans.position = p;
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Ufo"){
			// The first three Ufo hits only increment naliczanie; the fourth still sends Dostalem,
			// then destroys the projectile.
			if(naliczanie < 3){
				naliczanie += 1;
				if(other.gameObject.activeSelf == true){
					other.gameObject.SendMessage("Dostalem");
				}
			}else{
				if(other.gameObject.activeSelf == true){
					other.gameObject.SendMessage("Dostalem");
				}
				Destroy(gameObject);
			}
		}
	}
	void OnCollisionEnter(Collision x){
		if(x.gameObject.tag == "Planeta"){
			// The first planet contact is survived; the second destroys the projectile.
			if(liczbaKolizi < 1){
				liczbaKolizi += 1;
			}else{
				Destroy(gameObject);
			}
		}
	}
}
