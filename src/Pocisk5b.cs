/*
 * Moves a projectile that orbits the origin while bobbing toward and away from it, with a swing
 * that widens each frame until its shrinking trail runs out; Ufo and planet hits work as for a
 * piercing shot.
 */
using UnityEngine;

[System.Serializable]
public class Pocisk5b : MonoBehaviour {
	public Transform trans;
	public float naliczanie = 0;
	public bool koniecPaliwa = false;
	public float liczbaKolizi = 0;
	private float speed = -0.1f;
	public bool a = false;
	public bool przelacznik;
	public TrailRenderer ogon;
	public float speed2 = 50f;
	public float amplituda = 0.5f;
	void Start(){
		ogon=(TrailRenderer)gameObject.GetComponent(typeof(TrailRenderer));
		trans = gameObject.transform;
	}
	void Update(){
		Move();
	}
	void Move(){
		// The trail time doubles as lifetime: it drops 0.005 per frame and the object is destroyed
		// at 0, while amplituda grows 0.01 per frame.
		if(ogon.time > 0){
			ogon.time = ogon.time - 0.005f;
			amplituda = amplituda + 0.01f;
		}
		if(ogon.time <= 0) Destroy(gameObject);
		// speed zigzags in 0.5 steps between -amplituda and +amplituda, with a holding the
		// direction; from -0.1 with amplituda 0.51, frame one gives -0.1 again after flipping a,
		// then 0.4, then 0.9, which clears a.
		if(speed > -amplituda){
			if(a == false){
				speed = speed -0.5f;
			}
		}
		if(speed <= -amplituda){
			a = true;
		}
		if(a == true){
			if(speed < amplituda){
				speed = speed +0.5f;
			}
		}
		if(speed >= amplituda){
			a = false;
		}
		if(przelacznik == false){
			trans.RotateAround (Vector3.zero, new Vector3(0, 0, -1), speed2 * Time.deltaTime);
		}else{
			trans.RotateAround (Vector3.zero, new Vector3(0, 0, 1), speed2 * Time.deltaTime);
		}
		// Positive speed pulls the position toward the origin and negative speed pushes it
		// outward, in proportion to the current distance.
		trans.position  = trans.position - trans.position * speed * Time.deltaTime;
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Ufo"){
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
			if(liczbaKolizi < 1){
				liczbaKolizi += 1;
			}else{
				Destroy(gameObject);
			}
		}
	}
}
