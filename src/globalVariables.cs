using UnityEngine;

public class globalVariables : MonoBehaviour {
	public int complexity;
	/// <summary>
	/// Keeps one instance across scene loads; a second copy, as when the menu scene reloads,
	/// destroys itself.
	/// </summary>
	void Awake() {
		DontDestroyOnLoad(this);
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
