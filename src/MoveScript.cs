/*
 * Rolls the ball from device tilt plus keyboard axes, plays a bounce sound on impacts, and ends
 * the round by setting MainScript.stopGame when the ball enters a trigger.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {
	public float speed=10f;
	public AudioClip bounceClip;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void FixedUpdate() {
		Vector3 forceVector = Vector3.zero;
		// Tilt and axes add up, so either can steer; tilting the device along its y axis moves the
		// ball along z.
		forceVector.x = Input.acceleration.x + Input.GetAxis("Horizontal");
		forceVector.z = Input.acceleration.y + Input.GetAxis("Vertical");
		forceVector *= speed * Time.deltaTime;
		// Force is applied only below speed 8 and only while the ball's y is under 0.21.
		if(rigidbody.velocity.magnitude< 8){
		if(transform.position.y<0.21)
				rigidbody.AddForce(forceVector);
		}
	}

	float lastBounce;
	void OnCollisionEnter(Collision collision) {
		var vol = Vector3.Project(collision.relativeVelocity, collision.contacts[0].normal).magnitude;
		if(Application.loadedLevelName=="Level"){
			// Sounds at most every half second unless the impact exceeds 3; volume is impact speed
			// along the contact normal over 8, so 4 gives 0.5.
			if(Time.time > lastBounce + .5 || vol>3){
				audio.volume = vol/8;
				audio.PlayOneShot(bounceClip);
				lastBounce = Time.time;
			}
		}
	}

	/// <summary>
	/// Entering any trigger collider ends the round; MainScript's Update handles the rest.
	/// </summary>
	void OnTriggerEnter(Collider collision) {
		Camera.main.GetComponent<MainScript>().stopGame = true;

	}

}
