/*
 * Returns to the menu by calling LoadMenu on the main camera's MainScript. The text turns white on
 * press, and Update restores the resting colour after touches end on mobile or the mouse button is
 * released.
 */
using UnityEngine;

public class exitButtonScript : MonoBehaviour {
	void OnClickDown() {
		GetComponent<TextMesh>().color = Color.white;
	}
	void OnClick () {
		Camera.main.GetComponent<MainScript> ().LoadMenu ();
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
