/*
 * Fills the statistics panel and moves it into place. OnClick picks English labels, or Russian
 * ones when the system language is Russian, and looks up fifteen TextMesh objects by name. For
 * each difficulty from 1 to 3 it writes the best time from "Record N", the play time from "Time N"
 * split into days, hours, minutes and seconds, and the count from "Done N". A total row sums the
 * three times and the three counts.
 */
using UnityEngine;

public class statisticsButtonScript : MonoBehaviour {
	void Start () {}
	/// <summary>
	/// Whitens the label as press feedback until Update resets it.
	/// </summary>
	void OnClickDown() {
		GetComponent<TextMesh>().color = Color.white;
	}
	void OnClick () {
		// lin selects the label language, 0 for English and 1 for Russian, and every text below
		// branches on it. Only these two values occur, so each if/else-if pair always assigns.
		int lin = 0;
		if (Application.systemLanguage == SystemLanguage.Russian) {
			lin = 1;
		}
		// GameObject.Find returns null for a missing name, so each lookup throws if its object is
		// absent from the scene.
		TextMesh easyLevelText = GameObject.Find ("easyLevelText").GetComponent<TextMesh>();
		TextMesh easyLevelBestText = GameObject.Find ("easyLevelBestText").GetComponent<TextMesh>();
		TextMesh easyLevelTimeText = GameObject.Find ("easyLevelTimeText").GetComponent<TextMesh>();
		TextMesh easyLevelMazesText = GameObject.Find ("easyLevelMazesText").GetComponent<TextMesh>();
		
		TextMesh mediumLevelText = GameObject.Find ("mediumLevelText").GetComponent<TextMesh>();
		TextMesh mediumLevelBestText = GameObject.Find ("mediumLevelBestText").GetComponent<TextMesh>();
		TextMesh mediumLevelTimeText = GameObject.Find ("mediumLevelTimeText").GetComponent<TextMesh>();
		TextMesh mediumLevelMazesText = GameObject.Find ("mediumLevelMazesText").GetComponent<TextMesh>();
		
		TextMesh hardLevelText = GameObject.Find ("hardLevelText").GetComponent<TextMesh>();
		TextMesh hardLevelBestText = GameObject.Find ("hardLevelBestText").GetComponent<TextMesh>();
		TextMesh hardLevelTimeText = GameObject.Find ("hardLevelTimeText").GetComponent<TextMesh>();
		TextMesh hardLevelMazesText = GameObject.Find ("hardLevelMazesText").GetComponent<TextMesh>();
		
		TextMesh totalLevelText = GameObject.Find ("totalLevelText").GetComponent<TextMesh>();
		TextMesh totalLevelTimeText = GameObject.Find ("totalLevelTimeText").GetComponent<TextMesh>();
		TextMesh totalLevelMazesText = GameObject.Find ("totalLevelMazesText").GetComponent<TextMesh>();

		// tend, thour, tmin and tsec are reused: first as the best-time unit and the no-record
		// text, then as the day, hour, minute and second suffixes. Each block must therefore
		// reassign them before use.
		int days, hours, minutes, seconds;
		string tend,thour,tmin,tsec;
		tend = string.Empty;
		thour = string.Empty;
		tmin = string.Empty;
		tsec = string.Empty;
		if (lin == 0) {
			easyLevelText.text = "Easy level";
		} else if (lin == 1) {
			easyLevelText.text = "Легкий уровень";
		}
		float best;
		// PlayerPrefs.GetFloat yields 0 for a key never saved, and the check below shows that as
		// the no-record text.
		best = PlayerPrefs.GetFloat ("Record 1");
		if (lin == 0) {
			easyLevelBestText.text = "Best time: ";
		} else if (lin == 1) {
			easyLevelBestText.text = "Лучшее время: ";
		}

		if (lin == 0) {
			tend = " sec";
		} else if (lin == 1) {
			tend = " сек.";
		}
		if (lin == 0) {
			thour = "None";
		} else if (lin == 1) {
			thour = "Нет";
		}
		if (best>0) {
			// The "#.00" format gives two decimals with no forced leading zero: 12.5 becomes
			// "12.50" and 0.25 becomes ".25".
			easyLevelBestText.text += best.ToString("#.00") + tend;
		} else {
			easyLevelBestText.text += thour;
		}
		
		best = PlayerPrefs.GetFloat ("Time 1");
		// Splits seconds into whole units. For example, 90061 gives 1 day, and the remaining 3661
		// gives 1 hour, 1 minute and 1 second. FloorToInt drops fractions of a second.
		days = Mathf.FloorToInt(best / 86400);
		hours = Mathf.FloorToInt((best - days*86400 )/ 3600);
		minutes = Mathf.FloorToInt((best - days*86400 - hours*3600 )/ 60);
		seconds = Mathf.FloorToInt (best - days*86400 - hours*3600 - minutes*60);
		if (lin == 0) {
			easyLevelTimeText.text = "Total time spent: ";
		} else if (lin == 1) {
			easyLevelTimeText.text = "Всего затрачено времени: ";
		}
		if (lin == 0) {
			tend = " d. ";
			thour = " h. ";
			tmin = " m. ";
			tsec = " s.";
		} else if (lin == 1) {
			tend = " д. ";
			thour = " ч. ";
			tmin = " м. ";
			tsec = " с.";
		}
		// Units that are zero are skipped, so 3600 shows only the hour part.
		if (days>0) {
			easyLevelTimeText.text += days.ToString() + tend;
		}
		if (hours>0) {
			easyLevelTimeText.text += hours.ToString() + thour;
		}
		
		if (minutes>0) {
			easyLevelTimeText.text += minutes.ToString() + tmin;
		}
		// Seconds also print when every larger unit is zero, so a missing or zero time reads as 0
		// seconds rather than as nothing.
		if (seconds>0 || (days+hours+minutes==0)){
			easyLevelTimeText.text += seconds.ToString() + tsec;
		}
		if (lin == 0) {
			// PlayerPrefs.GetInt gives 0 when no maze count has been saved for this level.
			easyLevelMazesText.text = "Number of mazes passed: "+PlayerPrefs.GetInt ("Done 1");
		} else if (lin == 1) {
			easyLevelMazesText.text = "Количество пройденных лабиринтов: "+PlayerPrefs.GetInt ("Done 1");
		}
		if (lin == 0) {
			mediumLevelText.text = "Medium level";		
		} else if (lin == 1) {
			mediumLevelText.text = "Средний уровень";
		}
		// The medium block repeats the easy steps with keys ending in 2.
		best = PlayerPrefs.GetFloat ("Record 2");
		if (lin == 0) {
			mediumLevelBestText.text = "Best time: ";
		} else if (lin == 1) {
			mediumLevelBestText.text = "Лучшее время: ";
		}
		// tend and thour still hold the time-spent suffixes from the easy block, so they are reset
		// here before the best time is formatted.
		if (lin == 0) {
			tend = " sec";
		} else if (lin == 1) {
			tend = " сек.";
		}
		if (lin == 0) {
			thour = "None";
		} else if (lin == 1) {
			thour = "Нет";
		}
		if (best>0) {
			mediumLevelBestText.text += best.ToString("#.00") + tend;
		} else {
			mediumLevelBestText.text += thour;
		}
		best = PlayerPrefs.GetFloat ("Time 2");
		days = Mathf.FloorToInt(best / 86400);
		hours = Mathf.FloorToInt((best - days*86400 )/ 3600);
		minutes = Mathf.FloorToInt((best - days*86400 - hours*3600 )/ 60);
		seconds = Mathf.FloorToInt (best - days*86400 - hours*3600 - minutes*60);
		if (lin == 0) {
			mediumLevelTimeText.text = "Total time spent: ";
		} else if (lin == 1) {
			mediumLevelTimeText.text = "Всего затрачено времени: ";
		}
		if (lin == 0) {
			tend = " d. ";
			thour = " h. ";
			tmin = " m. ";
			tsec = " s.";
		} else if (lin == 1) {
			tend = " д. ";
			thour = " ч. ";
			tmin = " м. ";
			tsec = " с.";
		}
		if (days>0) {
			mediumLevelTimeText.text += days.ToString() + tend;
		}
		if (hours>0) {
			mediumLevelTimeText.text += hours.ToString() + thour;
		}
		
		if (minutes>0) {
			mediumLevelTimeText.text += minutes.ToString() + tmin;
		}
		if (seconds>0 || (days+hours+minutes==0)){
			mediumLevelTimeText.text += seconds.ToString() + tsec;
		}
		if (lin == 0) {
			mediumLevelMazesText.text = "Number of mazes passed: "+PlayerPrefs.GetInt ("Done 2");
		} else if (lin == 1) {
			mediumLevelMazesText.text = "Количество пройденных лабиринтов: "+PlayerPrefs.GetInt ("Done 2");
		}
		if (lin == 0) {
			hardLevelText.text = "Hard level";		
		} else if (lin == 1) {
			hardLevelText.text = "Сложный уровень";
		}
		// The hard block uses the keys ending in 3, formatted the same way.
		best = PlayerPrefs.GetFloat ("Record 3");
		if (lin == 0) {
			hardLevelBestText.text = "Best time: ";
		} else if (lin == 1) {
			hardLevelBestText.text = "Лучшее время: ";
		}
		if (lin == 0) {
			tend = " sec";
		} else if (lin == 1) {
			tend = " сек.";
		}
		if (lin == 0) {
			thour = "None";
		} else if (lin == 1) {
			thour = "Нет";
		}
		if (best>0) {
			hardLevelBestText.text += best.ToString("#.00") + tend;
		} else {
			hardLevelBestText.text  += thour;
		}

		best = PlayerPrefs.GetFloat ("Time 3");
		days = Mathf.FloorToInt(best / 86400);
		hours = Mathf.FloorToInt((best - days*86400 )/ 3600);
		minutes = Mathf.FloorToInt((best - days*86400 - hours*3600 )/ 60);
		seconds = Mathf.FloorToInt (best - days*86400 - hours*3600 - minutes*60);
		if (lin == 0) {
			hardLevelTimeText.text = "Total time spent: ";
		} else if (lin == 1) {
			hardLevelTimeText.text = "Всего затрачено времени: ";
		}
		if (lin == 0) {
			tend = " d. ";
			thour = " h. ";
			tmin = " m. ";
			tsec = " s.";
		} else if (lin == 1) {
			tend = " д. ";
			thour = " ч. ";
			tmin = " м. ";
			tsec = " с.";
		}
		if (days>0) {
			hardLevelTimeText.text += days.ToString() + tend;
		}
		if (hours>0) {
			hardLevelTimeText.text += hours.ToString() + thour;
		}
		
		if (minutes>0) {
			hardLevelTimeText.text += minutes.ToString() + tmin;
		}
		if (seconds>0 || (days+hours+minutes==0)){
			hardLevelTimeText.text += seconds.ToString() + tsec;
		}
		if (lin == 0) {
			hardLevelMazesText.text = "Number of mazes passed: "+PlayerPrefs.GetInt ("Done 3");
		} else if (lin == 1) {
			hardLevelMazesText.text = "Количество пройденных лабиринтов: "+PlayerPrefs.GetInt ("Done 3");
		}
		if (lin == 0) {
			totalLevelText.text = "Total";
		} else if (lin == 1) {
			totalLevelText.text = "Итого";
		}
		// The total adds the three Time keys, and a missing key counts as 0.
		best = PlayerPrefs.GetFloat ("Time 3") + PlayerPrefs.GetFloat ("Time 2") + PlayerPrefs.GetFloat ("Time 1");
		days = Mathf.FloorToInt(best / 86400);
		hours = Mathf.FloorToInt((best - days*86400 )/ 3600);
		minutes = Mathf.FloorToInt((best - days*86400 - hours*3600 )/ 60);
		seconds = Mathf.FloorToInt (best - days*86400 - hours*3600 - minutes*60);
		if (lin == 0) {
			totalLevelTimeText.text = "Total time spent: ";
		} else if (lin == 1) {
			totalLevelTimeText.text = "Всего затрачено времени: ";
		}
		if (lin == 0) {
			tend = " d. ";
			thour = " h. ";
			tmin = " m. ";
			tsec = " s.";
		} else if (lin == 1) {
			tend = " д. ";
			thour = " ч. ";
			tmin = " м. ";
			tsec = " с.";
		}
		if (days>0) {
			totalLevelTimeText.text += days.ToString() + tend ;
		}
		if (hours>0) {
			totalLevelTimeText.text += hours.ToString() + thour;
		}
		
		if (minutes>0) {
			totalLevelTimeText.text += minutes.ToString() + tmin;
		}
		// The same seconds rule applies, so a combined total of zero still prints 0 seconds.
		if (seconds>0 || (days+hours+minutes==0)){
			totalLevelTimeText.text += seconds.ToString() + tsec;
		}
		int totalMazes;
		// The maze total sums the three per-level Done counts.
		totalMazes = PlayerPrefs.GetInt ("Done 3") + PlayerPrefs.GetInt ("Done 2") + PlayerPrefs.GetInt ("Done 1");
		if (lin == 0) {
			totalLevelMazesText.text = "Number of mazes passed: "+totalMazes;
		} else if (lin == 1) {
			totalLevelMazesText.text = "Количество пройденных лабиринтов: "+totalMazes;
		}
		// Moves menuCube to x 22.3 and statisticsCube to x 0.5, keeping y and z; closeScript sets
		// them back to 2.3 and 20.5.
		Transform menuCube = GameObject.Find ("menuCube").transform;
		menuCube.position = new Vector3 (22.3f, menuCube.position.y, menuCube.position.z);
		Transform statisticsCube = GameObject.Find ("statisticsCube").transform;
		statisticsCube.position = new Vector3 (0.5f, statisticsCube.position.y, statisticsCube.position.z);
	}
	/// <summary>
	/// Returns the pressed white text to its resting colour: on iPhone, Android and WP8 on every
	/// frame with no touch, and elsewhere only on the frame the left mouse button is released.
	/// </summary>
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
