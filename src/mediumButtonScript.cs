/*
 * Medium difficulty: OnClick writes 2 to complexity on the globalVariables object kept alive by
 * DontDestroyOnLoad, then loads Level. It throws if no object named globalVariables exists. Update
 * returns the pressed white text to its resting colour.
 */
using UnityEngine;

public class mediumButtonScript : MonoBehaviour {
	void Start () {
		
	}
	void OnClickDown() {
		GetComponent<TextMesh>().color = Color.white;
	}
	void OnClick () {
		GameObject.Find ("globalVariables").GetComponent<globalVariables> ().complexity = 2;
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
