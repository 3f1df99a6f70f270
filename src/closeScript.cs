/*
 * Button that swaps the menu and statistics panels back: OnClick sets menuCube's x to 2.3 and
 * statisticsCube's x to 20.5, undoing statisticsButtonScript's 22.3 and 0.5 while keeping y and z.
 * OnClickDown whitens the text, and Update restores its resting colour once no touch remains on
 * mobile or the left mouse button is released elsewhere.
 */
using UnityEngine;

public class closeScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClickDown() {
		GetComponent<TextMesh>().color = Color.white;
	}
	void OnClick () {
		Transform menuCube = GameObject.Find ("menuCube").transform;
		menuCube.position = new Vector3 (2.3f, menuCube.position.y, menuCube.position.z);
		Transform statisticsCube = GameObject.Find ("statisticsCube").transform;
		statisticsCube.position = new Vector3 (20.5f, statisticsCube.position.y, statisticsCube.position.z);
	}
	void Update () {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player) {
			if (Input.touchCount == 0) {
				Color color = new Color (0.484375f, 0.015625f, 0.015625f, 1f);
				GetComponent<TextMesh> ().color = color;
			}
		} else {
			if (Input.GetMouseButtonUp (0)) {
				Color color = new Color (0.484375f, 0.015625f, 0.015625f, 1f);
				GetComponent<TextMesh> ().color = color;
			}
		}
	}
}
