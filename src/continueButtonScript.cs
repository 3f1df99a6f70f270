/*
 * Resume button: OnClick moves MenuBox to x 30, keeping y and z, and clears MainScript.paused so
 * play continues. Pressed text turns white, and Update restores the resting colour every frame
 * with no touches on mobile, or on the frame the left mouse button is released elsewhere.
 */
using UnityEngine;

public class continueButtonScript : MonoBehaviour {

	void OnClickDown() {
		GetComponent<TextMesh>().color = Color.white;
	}
	void OnClick () {
		Transform MenuBox = GameObject.Find ("MenuBox").transform;
		MenuBox.position = new Vector3 (30f, MenuBox.position.y, MenuBox.position.z);
		Camera.main.GetComponent<MainScript> ().paused = false;
	}
	
	void Update () {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player) {
			if (Input.touchCount == 0) {
				Color color = new Color (0.96484375f, 0.86328125f, 0.62109375f, 1f);
				GetComponent<TextMesh> ().color = color;
			}
		} else {
			if (Input.GetMouseButtonUp (0)) {
				Color color = new Color (0.96484375f, 0.86328125f, 0.62109375f, 1f);
				GetComponent<TextMesh> ().color = color;
			}
		}
	}
}
