/*
 * Sets this AudioSource's volume to the parent rigidbody's horizontal speed divided by 8, so x 3
 * and z 4 give 0.625. The sound is muted while MainScript is paused.
 */
using UnityEngine;

public class rollingsoundScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		audio.volume = 0f;
	}
	
	void FixedUpdate () {
		if (Camera.main.GetComponent<MainScript> ().paused) {
			audio.volume = 0f;
			return;
		}
		Vector3 vec = new Vector3 (transform.parent.rigidbody.velocity.x, 0f, transform.parent.rigidbody.velocity.z);
		audio.volume = vec.magnitude / 8f;
	}
}
