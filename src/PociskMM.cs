/*
 * Moves a fragment projectile along its local y axis, up or down depending on gora, until its
 * trail shrinks away. It is removed on its third hit or on touching a Sciany-tagged object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PociskMM : MonoBehaviour {
	public Transform trans;
	public GameObject matka;
	private float speed = 1;
	public bool wyplute = false;
	public bool a = false;
	public bool a1 = false;
	public bool a2 = false;
	public float LicznaKolizji = 0f;
	public bool gora = false;
	public TrailRenderer ogon;
	public void Awake(){
		// The copied matka name matters: the ufo_male branches fire only when it is
		// Pocisk4L(Clone) or Pocisk4R(Clone), which choose Dostalem or Dostalem2.
		name = matka.name;
		ogon=(TrailRenderer)gameObject.GetComponent(typeof(TrailRenderer));
		trans = gameObject.transform;
	}
	public IEnumerator SkracanieOgona(){
		// a1 keeps the per-frame coroutines from trimming the trail more than once per 0.01-second
		// wait.
		if(a1 == false){
			a1 = true;
			if(ogon.time > 0){
				ogon.time = ogon.time - 0.025f;
			}
			yield return new WaitForSeconds(0.01f);
			a1 = false;
		}
		if(ogon.time <= 0){
			Dostalem();
		}
	}
	public void Dostalem(){
		Destroy(gameObject);
	}
	void Start(){
	}
	void Update(){
		StartCoroutine(SkracanieOgona());
		if(!gora){
			trans.Translate(new Vector3(0, speed * Time.deltaTime, 0), Space.Self);
		}else{
			trans.Translate(new Vector3(0, -speed * Time.deltaTime, 0), Space.Self);
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "Ufo"){
			LicznaKolizji += 1;
			other.gameObject.SendMessage("Dostalem");
			if(LicznaKolizji >= 3){
				Dostalem();
			}
		}else if(other.gameObject.name == "ufo_male" && this.name == "Pocisk4L(Clone)"){
			LicznaKolizji += 1;
			other.gameObject.SendMessage("Dostalem");
			if(LicznaKolizji >= 3){
				Dostalem();
			}
		}else if(other.gameObject.name == "ufo_male" && this.name == "Pocisk4R(Clone)"){
			LicznaKolizji += 1;
			other.gameObject.SendMessage("Dostalem2");
			if(LicznaKolizji >= 3){
				Dostalem();
			}
		}else if(other.gameObject.tag == "Sciany"){
			Dostalem();
		}
	}
}
