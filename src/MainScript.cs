/*
 * Runs one maze round. It sizes the maze from the chosen difficulty, picks wall and floor
 * materials and a ball at random, generates the maze grid row by row and then spawns its bricks.
 * Each frame Update advances the timer. When MoveScript sets stopGame, Update runs the end of
 * round once, storing best time, total time and finished count per difficulty in PlayerPrefs.
 * Touches and clicks are raycast into the scene and passed on as OnClickDown and OnClick messages,
 * with the top right corner opening the pause menu. On iPhone and Android, input waits until the
 * interstitial has either loaded or failed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainScript : MonoBehaviour {

	/// <summary>
	/// Cells across and down. BeginGame overwrites both for difficulties 1 to 3, so these values
	/// only apply to any other difficulty.
	/// </summary>
	public int mazeWidth = 20;
	public int mazeHeight = 15;
	public Transform brickVertical;
	public Transform brickHorizontal;
	public Transform ball1;
	public Transform ball2;
	public Transform ball3;
	public Transform ball4;
	public Transform ball5;
	public Transform ball6;
	public Transform ball7;
	public Transform ball8;
	public Transform exitObject;
	public Material floormat1;
	public Material wallmat1;
	public Material floormat2;
	public Material wallmat2;
	public Material floormat3;
	public Material wallmat3;
	public bool stopGame;
	/// <summary>
	/// One entry per cell, indexed [row, column]. Value 1 is a wall on the cell's right and 2 a
	/// wall below it, so 3 is both, 2 only below, 1 only right and 0 none.
	/// </summary>
	private int[,] maze;
	/// <summary>
	/// Seconds elapsed in the round. It advances with scaled time, so it stops while Time.timeScale
	/// is 0.
	/// </summary>
	public float time1;

	/// <summary>
	/// Set ids of the row just finished, used to carry each set down into the next row.
	/// </summary>
	private int[] mazeStringPrev;
	/// <summary>
	/// Next unused set id. It only grows, so a newly started set never shares an id with an
	/// existing one.
	/// </summary>
	private int nextSetId;
	/// <summary>
	/// Set id of each column in the row being generated; cells with the same id are already
	/// connected.
	/// </summary>
	private int[] mazeString;
	private GUIText gT1;
	private GUIText gT2;
	private Transform menuBox;
	public Transform WinBox;
	public bool paused;
	/// <summary>
	/// Difficulty 1 to 3. It is 0 until BeginGame first reads it.
	/// </summary>
	private int complexity;
	/// <summary>
	/// Makes the end of round block in Update run once, although stopGame stays true on every later
	/// frame.
	/// </summary>
	private bool gameOver;
	private string timeText;
	public GoogleMobileAds.Api.InterstitialAd interstitial;
	/// <summary>
	/// True only while an interstitial is showing: ShowAd sets it when Show is called and
	/// HandleAdClosed clears it.
	/// </summary>
	public bool interst;
	/// <summary>
	/// Set by the ad callbacks; on iPhone and Android, Update ignores input until one of the two is
	/// true.
	/// </summary>
	private bool intFailed;
	private bool intLoaded;

	// Use this for initialization
	void Start () {
		
		intLoaded = false;
		intFailed = false;
		// On iPhone and Android an interstitial is requested at the start of each round, and
		// ShowAd shows it from LoadMenu once it has loaded.
		if (Application.platform==RuntimePlatform.IPhonePlayer)
		{
			if (interstitial==null)
			{
				interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_IOS_INTERSTITIAL_AD_UNIT_ID");
			}
			interstitial.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build()); 
			
			interstitial.AdClosed += HandleAdClosed;
			interstitial.AdLoaded += HandleAdLoaded;
			interstitial.AdFailedToLoad += HandleAdFailedToLoad;
		}
		if (Application.platform==RuntimePlatform.Android)
		{
			if (interstitial==null)
			{
				interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID");
			}
			interstitial.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
			interstitial.AdClosed += HandleAdClosed;
			interstitial.AdLoaded += HandleAdLoaded;
			interstitial.AdFailedToLoad += HandleAdFailedToLoad;
		}

		BeginGame ();
	}

	void HandleAdLoaded (object sender, System.EventArgs e)
	{
		intLoaded = true;
	}

	
	void HandleAdFailedToLoad (object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs e)
	{
		intFailed = true;
	}

	void HandleAdClosed (object sender, System.EventArgs e)
	{
		interst = false;
	}

	// The interstitial goes with the round, and the next round creates its own.
	void OnDestroy ()
	{
		if (interstitial!=null)
		{
			interstitial.Destroy();
		}
	}

	/// <summary>
	/// Prepares a round: labels by system language, resets round state, sizes the maze and camera
	/// for the difficulty, then generates and builds the maze. The grid arrays are allocated from
	/// the final width and height, so they must come after the difficulty switch.
	/// </summary>
	void BeginGame()
	{
		if (Application.systemLanguage == SystemLanguage.Russian) {
			timeText = "Время: ";
			GameObject.Find ("continueButton").GetComponent<TextMesh> ().text = "Далее";
			GameObject.Find ("continueButton2").GetComponent<TextMesh> ().text = "Далее";
			GameObject.Find ("exitButton").GetComponent<TextMesh> ().text = "Выход";
			GameObject.Find ("exitButton2").GetComponent<TextMesh> ().text = "Выход";
			GameObject.Find ("youdiditText").GetComponent<TextMesh> ().text = "Вы вышли!";
			GameObject.Find ("timeText").GetComponent<TextMesh> ().text = "Время:";
		} else {
			timeText = "Time: ";
			GameObject.Find ("continueButton").GetComponent<TextMesh> ().text = "Continue";
			GameObject.Find ("continueButton2").GetComponent<TextMesh> ().text = "Continue";
			GameObject.Find ("exitButton").GetComponent<TextMesh> ().text = "Exit";
			GameObject.Find ("exitButton2").GetComponent<TextMesh> ().text = "Exit";
			GameObject.Find ("youdiditText").GetComponent<TextMesh> ().text = "You did it!";
			GameObject.Find ("timeText").GetComponent<TextMesh> ().text = "Time:";

		}
		// Clearing stopGame and time1 restarts the timer in Update.
		gameOver = false;
		float scale = 1f;
		stopGame = false;
		paused = false;
		time1 = 0;
		GameObject.Find ("recordSprite").GetComponent<SpriteRenderer> ().enabled = false;
		// complexity keeps its value between calls, so the global object is read only on the first
		// call; without that object the round is hard.
		if (complexity == 0) {
			if (GameObject.Find ("globalVariables") == null) {
				complexity = 3; //Сложный по умолчанию
			}
			else
				complexity = GameObject.Find ("globalVariables").GetComponent<globalVariables> ().complexity;
		}
		// Larger mazes get a wider field of view, and scale is applied to the menu and win boxes
		// below. A difficulty other than 1 to 3 keeps the Inspector size and a scale of 1.
		switch (complexity) {
		case 1: //Легкий
			mazeWidth=12;
			mazeHeight=9;
			Camera.main.fieldOfView = 43f;
			scale = 0.75f;
			if(GoogleAnalytics.instance){
				GoogleAnalytics.LogScreen("Easy Level");
			}
			break;
		case 2: //Средний
			mazeWidth=20;
			mazeHeight=15;
			Camera.main.fieldOfView = 63f;
			scale = 1;
			if(GoogleAnalytics.instance){
				GoogleAnalytics.LogScreen("Medium Level");
			}
			break;
		case 3: //Сложный
			mazeWidth=28;
			mazeHeight=21;
			Camera.main.fieldOfView = 82;
			scale = 1.2f;
			if(GoogleAnalytics.instance){
				GoogleAnalytics.LogScreen("Hard Level");
			}
			break;
		}
		GameObject floor = GameObject.Find ("Floor");
		// Sized against the 20 by 15 maze: the easy 12 by 9 grid gives 0.6 by 0.45.
		floor.transform.localScale = new Vector3 (mazeWidth/20f, 1, mazeHeight/15f*0.75f);

		// Random.Range with int bounds excludes the top, so this rolls 1 to 3 and the ball roll
		// below 1 to 8. The material is set on the brick templates, so every brick instantiated
		// later uses it.
		int randomMat1 = Random.Range(1,4);
		switch (randomMat1) {
		case 1:
			floor.GetComponent<MeshRenderer>().material=floormat1;
			brickHorizontal.GetComponent<MeshRenderer>().material=wallmat1;
			brickVertical.GetComponent<MeshRenderer>().material=wallmat1;
			break;
		case 2:
			floor.GetComponent<MeshRenderer>().material=floormat2;
			brickHorizontal.GetComponent<MeshRenderer>().material=wallmat2;
			brickVertical.GetComponent<MeshRenderer>().material=wallmat2;
			break;
		case 3:
			floor.GetComponent<MeshRenderer>().material=floormat3;
			brickHorizontal.GetComponent<MeshRenderer>().material=wallmat3;
			brickVertical.GetComponent<MeshRenderer>().material=wallmat3;
			break;
		
		}

		int randomBall = Random.Range(1,9);
		switch (randomBall) {
		case 1:
		// Spawns in the top left cell. Cells are half a unit wide and centred on the origin, so
		// for width 20 and height 15 the ball lands at x -4.85, z 3.62.
		Instantiate(ball1,new Vector3(-mazeWidth/4f+0.15f,1.13f,mazeHeight/4f-0.13f),Quaternion.identity);
		break;
		case 2:
		Instantiate(ball2,new Vector3(-mazeWidth/4f+0.15f,1.13f,mazeHeight/4f-0.13f),Quaternion.identity);
		break;
		case 3:
		Instantiate(ball3,new Vector3(-mazeWidth/4f+0.15f,1.13f,mazeHeight/4f-0.13f),Quaternion.identity);
		break;
		case 4:
		Instantiate(ball4,new Vector3(-mazeWidth/4f+0.15f,1.13f,mazeHeight/4f-0.13f),Quaternion.identity);
		break;
		case 5:
		Instantiate(ball5,new Vector3(-mazeWidth/4f+0.15f,1.13f,mazeHeight/4f-0.13f),Quaternion.identity);
		break;
		case 6:
		Instantiate(ball6,new Vector3(-mazeWidth/4f+0.15f,1.13f,mazeHeight/4f-0.13f),Quaternion.identity);
		break;
		case 7:
		Instantiate(ball7,new Vector3(-mazeWidth/4f+0.15f,1.13f,mazeHeight/4f-0.13f),Quaternion.identity);
		break;
		case 8:
		Instantiate(ball8,new Vector3(-mazeWidth/4f+0.15f,1.13f,mazeHeight/4f-0.13f),Quaternion.identity);
		break;
		}
		// Places the exit at the right edge in a random row. Random.Range(0, mazeHeight)/2 minus
		// (mazeHeight-1)/4 gives row centres from -3.5 to 3.5 for height 15, the same z values
		// BuildMaze uses for the rows.
		Instantiate(exitObject,new Vector3(mazeWidth/4f-0.3f,0,(Random.Range(0,mazeHeight)/2f - (mazeHeight-1)/4f)),Quaternion.identity);

		maze = new int[mazeHeight,mazeWidth];
		// Reseeds from the current generator, so the maze draws from a new seed after the
		// material, ball and exit rolls.
		Random.seed = Random.Range (0,1000000000);
		mazeString = new int[mazeWidth];
		mazeStringPrev = new int[mazeWidth];
		gT1 = GameObject.Find ("timetext1").guiText;
		gT2 = GameObject.Find ("timetext2").guiText;
		menuBox = GameObject.Find ("MenuBox").transform;
		menuBox.localScale = new Vector3 (scale, scale, scale);
		WinBox.localScale = new Vector3 (scale, scale, scale);
		Color newColor1 = gT1.material.color;
		newColor1.a = 0.7f;
		Color newColor2 = gT2.material.color;
		newColor2.a = 0.7f;
		gT1.material.color = newColor1;
		gT2.material.color = newColor2;
		// GenerateMaze fills maze and BuildMaze reads it, so this order is required.
		GenerateMaze ();
		BuildMaze ();
	}
	
	// Update is called once per frame
	void Update () {
		// With timeScale 0, Time.deltaTime and FixedUpdate stop, which freezes both the timer
		// below and the ball; the spherelight sound is muted as well.
		if(paused){
			Time.timeScale = 0;
			GameObject.Find("spherelight").GetComponent<AudioSource>().volume=0;
		}
		else
		{
			Time.timeScale = 1;
		}
		if(!stopGame)
		{
			time1+=Time.deltaTime;
			// Whole seconds and hundredths, so 12.345 shows as 12.34.
			int seconds = Mathf.FloorToInt(time1);
			int hundredths = Mathf.FloorToInt((time1 - seconds)*100f);
			if (Application.systemLanguage == SystemLanguage.Russian) {
				gT1.text="Время: "+seconds.ToString()+"."+hundredths.ToString("00");
				gT2.text="Время: "+seconds.ToString()+"."+hundredths.ToString("00");
			} else {
				gT1.text="Time: "+seconds.ToString()+"."+hundredths.ToString("00");
				gT2.text="Time: "+seconds.ToString()+"."+hundredths.ToString("00");
			}
		}
		else
		{
			// Runs on the first frame after stopGame is set. Setting paused freezes time from the
			// next frame on.
			if(!gameOver){
				gameOver = true;
				paused = true;
						int seconds = Mathf.FloorToInt(time1);
				int hundredths = Mathf.FloorToInt((time1 - seconds)*100f);
				// GetFloat returns 0 for a missing key, so 0 means no record yet for this
				// difficulty; otherwise only a lower time replaces it. Keys are per difficulty,
				// for example Record 2.
				if(PlayerPrefs.GetFloat("Record "+complexity.ToString())==0f || PlayerPrefs.GetFloat("Record "+complexity.ToString())>time1)
				{
					PlayerPrefs.SetFloat("Record "+complexity.ToString(),time1);
					StartCoroutine(ShowRecordStamp());
				}
				// Running totals per difficulty: summed seconds and number of finished rounds.
				PlayerPrefs.SetFloat("Time "+complexity.ToString(),PlayerPrefs.GetFloat("Time "+complexity.ToString())+time1);
				PlayerPrefs.SetInt("Done "+complexity.ToString(),PlayerPrefs.GetInt("Done "+complexity.ToString())+1);
				if (Application.systemLanguage == SystemLanguage.Russian) {
					GameObject.Find("timeWinText").GetComponent<TextMesh>().text=seconds.ToString()+"."+hundredths.ToString("00")+" сек.";
				} else {
					GameObject.Find("timeWinText").GetComponent<TextMesh>().text=seconds.ToString()+"."+hundredths.ToString("00")+" sec";
				}
				// The win box is brought on screen by moving it to x 0; the menu box is shown and
				// hidden the same way, at x 0 and x 30.
				WinBox.position = new Vector3(0,WinBox.position.y,WinBox.position.z);
				GameObject.Find("youdiditText").GetComponent<AudioSource>().Play();
			}
		}

		// && binds tighter than ||, so on iPhone or Android input waits until the interstitial has
		// loaded or failed, and on any other platform it is always read.
		if (intLoaded || intFailed || Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) {
				if (Input.touchCount > 0) {
						Touch touch = Input.GetTouch (0); 
						if (touch.phase == TouchPhase.Began) { 
								OnTouchBegan (touch.position);
						} else if (touch.phase == TouchPhase.Ended) { 
								OnTouchEnded (touch.position);
						}
				}	
				// A touch also reads as the mouse button, so the mouse is read only with no touch.
				else if (Input.GetMouseButtonDown (0)) { 
						OnTouchBegan (Input.mousePosition);
				} else if (Input.GetMouseButtonUp (0)) { 
						OnTouchEnded (Input.mousePosition);
				}

				// Escape toggles the pause menu during play. After the round ends paused is also
				// true, so Escape falls to the last branch and loads the menu scene.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						if (paused && !stopGame) {
								Transform menuBox = GameObject.Find ("MenuBox").transform;
								menuBox.position = new Vector3 (30, menuBox.position.y, menuBox.position.z);
								paused = false;
						} else if (!paused) {
								Transform menuBox = GameObject.Find ("MenuBox").transform;
								menuBox.position = new Vector3 (0, menuBox.position.y, menuBox.position.z);
								paused = true;
						} else if (stopGame) {
							if(GoogleAnalytics.instance){
								GoogleAnalytics.LogEvent("Exit to menu",string.Empty,string.Empty);
							}
								Application.LoadLevel ("menu");
						}
				}
		}
	}

	/// <summary>
	/// Waits one second in real time, because the game-over block sets paused and the next Update
	/// sets timeScale to 0, which would stall a scaled wait.
	/// </summary>
	IEnumerator ShowRecordStamp()
	{
		GameObject recordSprite = GameObject.Find("recordSprite");
		yield return StartCoroutine(WaitForRealSeconds(1));
		recordSprite.GetComponent<SpriteRenderer>().enabled=true;
		recordSprite.GetComponent<AudioSource>().Play();
		yield return null;
	}
	
	/// <summary>
	/// Yields each frame until the given real seconds have passed, independent of Time.timeScale.
	/// </summary>
	IEnumerator WaitForRealSeconds(float time)
	{
		float start = Time.realtimeSinceStartup; while (Time.realtimeSinceStartup < start + time)
		{ yield return null; }
	}


	/// <summary>
	/// A press in the top right tenth of the screen on both axes pauses and shows the menu. Screen
	/// y grows upwards, so on 1920 by 1080 the corner is x above 1728 and y above 972. Any other
	/// press sends OnClickDown to the first collider under it.
	/// </summary>
	void OnTouchBegan(Vector2 screenPos){
		int pointWidth = Mathf.FloorToInt (Screen.width * 0.9f);
		int pointHeight = Mathf.FloorToInt (Screen.height * 0.9f);
				Debug.Log ("x=" + pointWidth.ToString () + "; scr.x=" + screenPos.x.ToString ());
				Debug.Log ("y=" + pointHeight.ToString () + "; scr.y=" + screenPos.y.ToString ());
		if (screenPos.x > pointWidth && screenPos.y > pointHeight) {
						paused = true;
			menuBox.position = new Vector3(0,menuBox.position.y,menuBox.position.z);
				} else {
						Ray ray = Camera.main.ScreenPointToRay (screenPos);
						RaycastHit hit;	
						if (Physics.Raycast (ray, out hit) && 
								hit.collider != null &&
								hit.collider.gameObject != null) {
								hit.collider.gameObject.SendMessage ("OnClickDown", SendMessageOptions.DontRequireReceiver);				
						}
				}
	}
	
	/// <summary>
	/// The object under the release point gets OnClick, whether or not it received the matching
	/// OnClickDown.
	/// </summary>
	void OnTouchEnded(Vector2 screenPos){
		
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		RaycastHit hit;	
		if (Physics.Raycast(ray, out hit) && 
			hit.collider != null &&
			hit.collider.gameObject != null) {
			
			hit.collider.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				
		}			
	}

	/// <summary>
	/// Gives the first row one set per column, ids 1 to mazeWidth, starts every cell with both
	/// walls, then generates rows top to bottom, each handing its set ids to the next through
	/// mazeString.
	/// </summary>
	void GenerateMaze(){
		nextSetId = 1;
		for (int i=0;i<mazeWidth;i++){
			mazeString[i]=nextSetId;
			nextSetId++;
		}
		for (int i1=0;i1<mazeHeight;i1++) {
			for (int j1=0;j1<mazeWidth;j1++) {
				maze[i1,j1] = 3;
			}
		}	
		for (int i=0;i<mazeHeight;i++) {
			GenerateMazeString(i);
		}	
	}

	/// <summary>
	/// Builds one row: joins neighbours of different sets by removing right walls, opens a bottom
	/// wall for every set so each continues downward, and gives the remaining columns of the next
	/// row new sets.
	/// </summary>
	void GenerateMazeString(int mazeStringNum){
		int i = 0;
		// Picks random neighbouring pairs. A merge does not count; the loop ends after mazeWidth/2
		// picks that found a pair already joined, which always happens once the row is one set.
		// Merging relabels every cell of the second set.
		while (i<mazeWidth/2){
			int roll = Random.Range(0,mazeWidth-1);
			int value1 = mazeString[roll];
			int value2 = mazeString[roll+1];
			if (value1!=value2){
				for (int j=0; j<mazeWidth;j++){
					if (mazeString[j]==value2) mazeString[j]=value1;
				}
				// Subtracting 1 clears the right wall, turning 3 into 2 or 1 into 0; the check
				// leaves a cell without that wall unchanged.
				if (maze[mazeStringNum,roll]==1 || maze[mazeStringNum,roll]==3)
				maze[mazeStringNum,roll]--;
			}
			else i++;
		}
		
		// Every row but the last is opened downward; the last row keeps all its bottom walls,
		// which form the lower border.
		if (mazeStringNum<(mazeHeight-1))
		{
			for (int i1=0;i1<mazeWidth;i1++){
				mazeStringPrev[i1]=mazeString[i1];
				mazeString[i1]=0;
			}
			
			// Holds set ids already given a downward opening. Its size nextSetId exceeds the
			// number of distinct ids in a row, and its zero entries never match because ids start
			// at 1.
			int[] mazeStringExc = new int[nextSetId];
			int excPtr = 0;
			for (int i2=0;i2<mazeWidth;i2++) {
				int currStringNum = mazeStringPrev[i2];
				bool isCheck = false;
				for (int k=0;k<nextSetId;k++) {
					if (mazeStringExc[k]==currStringNum) isCheck = true;
				}
				
				// For each set seen for the first time, one of its columns is picked at random,
				// its bottom wall removed and the set id carried down. For example, set 5 in
				// columns 2, 3 and 4 gives positions {2, 3, 4}, and one of them opens.
				if (isCheck == false) {
					int numSpaces = 0;
					for (int j=0;j<mazeWidth;j++) {
						if (mazeStringPrev[j]==currStringNum) numSpaces++;
					}
					int[] positions = new int[numSpaces];
					numSpaces = 0;
					for (int j=0;j<mazeWidth;j++) {
						if (mazeStringPrev[j]==currStringNum) {
							positions[numSpaces] = j;
							numSpaces++;
						}
					}	
					int roll = Random.Range(0,numSpaces);
					int currElement = positions[roll];
					
					if (maze[mazeStringNum,currElement] > 1)
						maze[mazeStringNum,currElement]-=2;
			
					mazeString[currElement]=currStringNum;
					mazeStringExc[excPtr] = currStringNum;
					excPtr++;
				}
			}		
			// Adds extra downward openings in random columns not yet carried down; each pick
			// landing on a column that already has an id counts, and the loop stops after four
			// such picks.
			i = 0;
			while (i<4) {
				int roll = Random.Range(0,mazeWidth);
				if (mazeString[roll]>0) i++;
				else 
					if (maze[mazeStringNum,roll]>1) {
					maze[mazeStringNum,roll]-=2;
					mazeString[roll]=mazeStringPrev[roll];
				}
			
			}
			// Columns still at 0 are walled off from the row above and start new sets of their
			// own.
			for (int i3=0;i3<mazeWidth;i3++) {
				if (mazeString[i3]==0) {
				mazeString[i3]=nextSetId;
				nextSetId++;
				}
			}
		}
		// Walks the last row left to right, removing each right wall between different sets and
		// merging them, so the row ends as one set. The rightmost column never loses its right
		// wall, which forms the right border.
		if (mazeStringNum==(mazeHeight-1)) {
			for (int i4=0;i4<mazeWidth-1;i4++) {
				if (mazeString[i4]!=mazeString[i4+1]) {
					int value1 = mazeString[i4];
					int value2 = mazeString[i4+1];
					for (int j=0; j<mazeWidth;j++) {
						if (mazeString[j]==value2) mazeString[j]=value1;
					}
					if (maze[mazeStringNum,i4]==1 || maze[mazeStringNum,i4]==3)
						maze[mazeStringNum,i4]--;
				}
			}
					
		}
	}

	/// <summary>
	/// Clears bricks tagged walls, then places the top border, the left border and each cell's
	/// right and bottom walls. For width 20, column 0 puts its right wall at x -4.55 and its bottom
	/// wall at x -4.8. The right and bottom borders come from cell walls that generation never
	/// removes.
	/// </summary>
	void BuildMaze()
	{
		//Дочищаем все объекты после предыдущей генерации
		GameObject[] allGameObjects = GameObject.FindGameObjectsWithTag("walls");
		foreach(GameObject go in allGameObjects)
			{ 
			Destroy(go);
		}
		for (int i=0;i<mazeWidth;i++) {
			float posX = ((i)/2f)+0.2f - mazeWidth/4f;
			float posZ = mazeHeight/4f+0.05f;
			Instantiate(brickHorizontal,new Vector3(posX,0,posZ),Quaternion.identity);
		}	
		for (int i=0;i<mazeHeight;i++) {
			float posX = ((i - mazeHeight/2f)/2f)+0.25f;
			float posZ = mazeWidth/4f+0.05f;
			Instantiate(brickVertical, new Vector3(-posZ,0,posX),Quaternion.identity);
		}	
		for (int i=0;i<mazeHeight;i++) {
			for (int j=0;j<mazeWidth;j++) {
				if (maze[i,j]==1 || maze[i,j]==3) {
					float posX = ((j)/2f+0.45f) - mazeWidth/4f;
					float posZ = -(((i -mazeHeight/2f)/2f)+0.25f);
					Instantiate(brickVertical, new Vector3(posX,0,posZ),Quaternion.identity);
				}
				if (maze[i,j]>1) {
					float posX = ((j)/2f)+0.2f - mazeWidth/4f;
					float posZ = -(((i -mazeHeight/2f)/2f)+0.45f);
					Instantiate(brickHorizontal, new Vector3(posX,0,posZ),Quaternion.identity);
				}
			}			
		}			
	}

	public void LoadMenu()
	{
		ShowAd ();
		Transform menuBox = GameObject.Find ("MenuBox").transform;
		menuBox.position = new Vector3 (30, menuBox.position.y, menuBox.position.z);
		if(GoogleAnalytics.instance){
			GoogleAnalytics.LogEvent("Exit to menu",string.Empty,string.Empty);
		}
		Camera.main.GetComponent<MainScript>().paused = false;
		Application.LoadLevel ("menu");
	}

	/// <summary>
	/// Shows the interstitial only on iPhone or Android, and only when the loaded callback has
	/// fired and the ad reports itself loaded; otherwise interst stays false.
	/// </summary>
	public void ShowAd() {
		interst = false;
	if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (intLoaded && interstitial.IsLoaded()) {
				interstitial.Show();
				interst = true;
			}
		}
	}
}
