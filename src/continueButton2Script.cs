/*
 * Continue button: OnClick asks the main camera's MainScript to show an ad, logs an analytics
 * event only when GoogleAnalytics.instance exists, then reloads the Level scene. Pressed text
 * turns white until Update sees touches end or the mouse button released.
 */
using UnityEngine;

public class continueButton2Script : MonoBehaviour {
	void OnClickDown() {
		GetComponent<TextMesh>().color = Color.white;
	}
	void OnClick () {
		Camera.main.GetComponent<MainScript> ().ShowAd ();
		
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.LogEvent("Continue to next level", "", "");
		}
		
		Application.LoadLevel ("Level");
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
