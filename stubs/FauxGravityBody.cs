// Replacement for the faux-gravity script, written from its caller (Pocisk2b): while enabled, it pulls
// its Rigidbody's velocity toward the planet at the origin each frame.
using UnityEngine;

public class FauxGravityBody : MonoBehaviour {
	public float gravity = 10f;
	void Update(){
		rigidbody.velocity = rigidbody.velocity - transform.position.normalized * (gravity * Time.deltaTime);
	}
}
