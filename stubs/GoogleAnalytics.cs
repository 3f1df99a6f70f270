// Stand-in for the analytics plugin's GoogleAnalytics object: its instance is set when its object
// wakes, and each screen or event it logs is a line on standard output. It is compiled into the
// game's assembly.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Awake () {
		instance = this;
	}

	public static void LogScreen (string title) {
		System.Console.WriteLine ("[analytics] screen " + title);
	}

	public static void LogEvent (string eventCategory, string eventAction, string eventLabel) {
		System.Console.WriteLine (("[analytics] event " + eventCategory + " " + eventAction + " " + eventLabel).TrimEnd ());
	}
}
