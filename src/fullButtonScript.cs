/*
 * Opens a platform-specific store URL on click: one address on Android, another on iPhone, and
 * nothing on any other platform, including WP8, even though Update treats WP8 as touch. Pressed
 * text turns white, and Update restores this button's own resting colour, which differs from the
 * other buttons' colour.
 */
using UnityEngine;

public class fullButtonScript : MonoBehaviour {
	void Start () {
	
	}
	void OnClickDown() {
		GetComponent<TextMesh>().color = Color.white;
	}
	void OnClick () {
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL ("market://details?id=com.example.mazegame");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL ("http://itunes.apple.com/us/app/example-maze-game/id000000000");
		}
	}

	void Update () {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player) {
			if (Input.touchCount == 0) {
				Color color = new Color (0.78515625f, 0.99609375f, 0.98828125f, 1f);
				GetComponent<TextMesh> ().color = color;
			}
		} else {
			if (Input.GetMouseButtonUp (0)) {
				Color color = new Color (0.78515625f, 0.99609375f, 0.98828125f, 1f);
				GetComponent<TextMesh> ().color = color;
			}
		}
	}
}
