/*
 * Drives the start menu. It requests a bottom banner ad, resets time to normal speed, keeps the
 * screen awake and sets labels by system language. Touches or clicks become OnClickDown and
 * OnClick messages sent to the collider under the pointer. Escape closes the statistics panel if
 * it is on screen and otherwise quits.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	private GoogleMobileAds.Api.BannerView bannerView;
	// Use this for initialization
	void Start () {
		if(GoogleAnalytics.instance){
			GoogleAnalytics.LogScreen("Menu");
		}
		// Other platforms get an empty unit ID, and a banner is still created and requested with
		// it.
		string adUnitId = string.Empty;
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
				adUnitId = "YOUR_IOS_BANNER_AD_UNIT_ID";
		} else if (Application.platform == RuntimePlatform.Android) { 
			adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
		}
		if (bannerView==null)
		{
		bannerView = new GoogleMobileAds.Api.BannerView(adUnitId, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
		}
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		// Time.timeScale carries across scene loads, so a round left while paused would otherwise
		// leave it at 0.
		Time.timeScale = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (Application.systemLanguage == SystemLanguage.Russian) {
				GameObject.Find ("statisticsButton").GetComponent<TextMesh> ().text = "Статистика";
				GameObject.Find ("easytext").GetComponent<TextMesh> ().text = "Легко";
				GameObject.Find ("mediumtext").GetComponent<TextMesh> ().text = "Средне";
				GameObject.Find ("hardtext").GetComponent<TextMesh> ().text = "Сложно";
				GameObject.Find ("buyfulltext").GetComponent<TextMesh> ().text = "Кликните здесь, чтобы убрать рекламу\nи добавить экстремальный уровень";
		} else {
			// Only this label is set for other languages; the others keep their scene text.
			GameObject.Find("buyfulltext").GetComponent<TextMesh>().text="Click here to remove ads\nand to add new extreme level";
		}
	}

	// The banner goes with the menu, and the next visit creates its own.
	void OnDestroy () {
		bannerView.Destroy();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Touch 0 drives the same press and release handlers as the mouse.
		if (Input.touchCount > 0) {
			Touch touch = Input.touches[0];
			{ 
				if (touch.phase == TouchPhase.Began) { 
					OnTouchBegan(touch.position);
				}
				else if( touch.phase == TouchPhase.Ended) 
				{ 
					OnTouchEnded(touch.position);
				}
			}
		}	
		// A touch also reads as the mouse button, so the mouse is read only with no touch.
		else if( Input.GetMouseButtonDown(0) ){ 
			OnTouchBegan(Input.mousePosition);
		} 
		else if( Input.GetMouseButtonUp(0) ){ 
			OnTouchEnded(Input.mousePosition);
		}
        if(Input.GetKeyDown(KeyCode.Escape)) {
			// The statistics panel counts as shown while its x is below 10; Escape then sends it
			// back to x 20.5 and returns the menu cube to 2.3.
			if(GameObject.Find("statisticsCube").transform.position.x<10)
			{
				Transform menuCube = GameObject.Find ("menuCube").transform;
				menuCube.position = new Vector3(2.3f,menuCube.position.y,menuCube.position.z);
				Transform statisticsCube = GameObject.Find ("statisticsCube").transform;
				statisticsCube.position = new Vector3(20.5f,statisticsCube.position.y,statisticsCube.position.z);
			}
			else
				Application.Quit();
        }
	}
	
	void OnTouchBegan(Vector2 screenPos){
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		RaycastHit hit;	
		if (Physics.Raycast(ray, out hit) && 
			hit.collider != null &&
			hit.collider.gameObject != null) {
			hit.collider.gameObject.SendMessage("OnClickDown", SendMessageOptions.DontRequireReceiver);				
		}
	}
	
	void OnTouchEnded(Vector2 screenPos){
		
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		RaycastHit hit;	
		if (Physics.Raycast(ray, out hit) && 
			hit.collider != null &&
			hit.collider.gameObject != null) {
			
			hit.collider.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			
		}			
	}

}
