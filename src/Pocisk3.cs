/*
 * Fires a decelerating projectile: it plays a launch sound, bumps the shared shot counters, slides
 * along its local x axis and is destroyed after life seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Pocisk3 : MonoBehaviour {
	public Transform trans;
	public float speed = 1f;
	public bool a1;
	public float life = 2.1f;
	public GameObject AudioSource1o;
	public AudioClip boom;
	public GameObject pocisk2a;
	public GameObject pocisk2b;
	void Awake(){
		AudioSource1o = GameObject.Find("AudioSource1");
		AudioSource1o.audio.pitch = 1f;
		AudioSource1o.audio.PlayOneShot(boom, 0.4f);
		trans = gameObject.transform;
	}
	IEnumerator Start(){
		Organizer.Strzaly += 1;
		// IDStrzalu counts 0 to 10 and then wraps back to 0.
		if(Organizer.IDStrzalu < 10){
			Organizer.IDStrzalu++;
		}else{
			Organizer.IDStrzalu = 0;
		}
		yield return new WaitForSeconds(life);
		Destroy(gameObject);
	}
	void Update(){
		StartCoroutine(Move());
	}
	IEnumerator Move(){
		if(speed >= 0){
			// Move is started every frame, so a1 lets only one running copy subtract speed, giving
			// at most one 0.02 drop per 0.01-second wait.
			if(a1 == false){
				a1 = true;
				speed = speed - 0.02f;
				yield return new WaitForSeconds(0.01f);
				a1 = false;
			}
		}
		trans.Translate(speed * Time.deltaTime, 0, 0);
	}
}
