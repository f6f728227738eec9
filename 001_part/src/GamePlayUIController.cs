/*
 * Drives the race's UI and its start sequence. Awake clears the shared static race state and picks
 * the skybox, ambient light and lights by level. Start hides the controls, sets time to 0 and runs
 * CamSwitch, which triggers four camera switches with 1.5 second waits between them and then calls
 * Starter. Starter types the level's mission text one character at a time. OnButtonPlay restores
 * time, shows the controls and sets isTime and isStart, which GamePlayController and LapManager
 * read. The pause, resume, restart, next level and main menu buttons move between the panels under
 * allPanels and between scenes. PlayerPrefs holds the level, the control scheme and the cash.
 */
using UnityEngine;
using System.Collections;
using PelderixAdSdk;
using System.Collections.Generic;
using UnityEngine.UI;

public class GamePlayUIController : PELDERIXNetworkHandlerDelegate {

	int lvlNo, unLockedLvl, carNo, controlNo;
	/// <summary>
	/// Day and night ambient colours that can be set in the inspector. Awake builds each Color in
	/// r, g, b, a order, while the fields are declared as r, b, g, a.
	/// </summary>
	[System.Serializable]
	public class AmbientColors 
	{
		[System.Serializable]
		public class ColorDay
		{
			public float r1;
			public float b1;
			public float g1;
			public float a1;
		}

		public ColorDay colorDay;

		[System.Serializable]
		public class ColorNight
		{
			public float r2;
			public float b2;
			public float g2;
			public float a2;
		}
		
		public ColorNight colorNight;
	}
	/// <summary>
	/// Index of the next mission character to type. It starts at 0 in each new scene instance, and
	/// OnButtonNextLevel also resets it.
	/// </summary>
	int typedChars;
	
	/// <summary>
	/// These are static, so they live beyond a single scene load; AllsStaticZero resets them.
	/// </summary>
	public static int lvlPoints = 0;
	public static int checkPoints;
	public static int totalCheckPoints;
	
	public AmbientColors ambientColors;

	public GameObject kartControls;
	public GameObject arrowLeft, arrowRight, steer;
	public GameObject playerHeadLights;
	public GameObject gameControls;
	public Material   daySky, nightSky, rainSky;
	
	public GameObject allPanels, miniMapObjs, lvlsImages;
	public GamePlayController gpc;
	
	public AudioClip clip;
	public AudioSource audioSource;
	public TimeController tc;
	public SetAllForLevels scriptSetAll;
	public Text missionText, insText, cashText, checkPointsText;
	
	public bool isMissionTyping;
	
	public bool isPaused, isPressed;
	/// <summary>
	/// Shared with other scripts. GamePlayController's result methods clear isTime, and LapManager
	/// shows the wrong-way sign only while it is set. isStart gates the race timer in
	/// GamePlayController.
	/// </summary>
	public static bool isTime, isRewind, isStart;
	
	public AudioClip btnPress;
	
	public string mission1;

	public GameObject directionalLight;
	
	void Awake () {
		
		lvlNo = PlayerPrefs.GetInt ("LevelNo");

		AllsStaticZero ();

		// Level 5 is the night setup: the directional light is off and the night sky and night
		// ambient colour are used. Level 4 uses the rain sky and turns on child 1 of the main
		// camera. Every other level uses the day settings.
		if (lvlNo == 5) {
			directionalLight.gameObject.SetActive (false);
			RenderSettings.skybox = nightSky;
			RenderSettings.ambientLight = new Color (ambientColors.colorNight.r2, ambientColors.colorNight.g2, ambientColors.colorNight.b2, ambientColors.colorNight.a2);
		} else if (lvlNo == 4) {
			directionalLight.gameObject.SetActive (true);
			RenderSettings.skybox = rainSky;
			GameObject.FindWithTag ("MainCamera").transform.GetChild (1).gameObject.SetActive (true);
			RenderSettings.ambientLight = new Color (ambientColors.colorDay.r1, ambientColors.colorDay.g1, ambientColors.colorDay.b1, ambientColors.colorDay.a1);
		} else {
			directionalLight.gameObject.SetActive (true);
			RenderSettings.skybox = daySky;
			RenderSettings.ambientLight = new Color (ambientColors.colorDay.r1, ambientColors.colorDay.g1, ambientColors.colorDay.b1, ambientColors.colorDay.a1);
			
		}
	}
	
	void Start()
	{
		
		HideControls();
		// The race waits frozen until OnButtonPlay sets the time scale back to 1.
		Time.timeScale = 0f;
		StartCoroutine (CamSwitch ());

	}

	IEnumerator CamSwitch () {
		yield return new WaitForSeconds (1.5f);
		GameObject.FindWithTag ("MainCamera").transform.GetComponent<SmoothFollow>().OnCameraSwitch ();
		yield return new WaitForSeconds (1.5f);
		GameObject.FindWithTag ("MainCamera").transform.GetComponent<SmoothFollow>().OnCameraSwitch ();
		yield return new WaitForSeconds (1.5f);
		GameObject.FindWithTag ("MainCamera").transform.GetComponent<SmoothFollow>().OnCameraSwitch ();
		yield return new WaitForSeconds (1.5f);
		GameObject.FindWithTag ("MainCamera").transform.GetComponent<SmoothFollow>().OnCameraSwitch ();
		Invoke ("Starter", 1.5f);
	}

	public void Starter () {
		
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		unLockedLvl = PlayerPrefs.GetInt ("unLockedLevel");
		controlNo = PlayerPrefs.GetInt ("Controls");

		HideControls ();
		
		MelrovikAds.getInterestitial("GamePlay1");
		
		// Child 4 of allPanels holds the mission text. OnButtonPlay hides it again.
		allPanels.transform.GetChild (4).gameObject.SetActive(true);
		missionText.gameObject.SetActive (true);
		
		// Each level from 1 to 5 gets its own mission string. Level 5 also turns on the player's
		// headlights.
		if (lvlNo == 1) {
			
			mission1 = "Obtain 1st position! \n CheckPoints: 1 \n OPPONENT Ambulances: 2";
			StartMissionMessage(0.1f, mission1);
			
		}if (lvlNo == 2) {
			
			mission1 = "Obtain 1st position! \n CheckPoints: 2 \n OPPONENT Ambulances: 3";
			StartMissionMessage(0.1f, mission1);
		}
		
		if (lvlNo == 3) {
			
			mission1 = "Obtain 1st position! \n CheckPoints: 3 \n OPPONENT Ambulances: 3";
			StartMissionMessage(0.1f, mission1);
		}
		
		if (lvlNo == 4) {
			
			mission1 = "Obtain 1st position! \n CheckPoints: 4 \n OPPONENT Ambulances: 4";
			StartMissionMessage(0.1f, mission1);
		}
		if (lvlNo == 5) {

			playerHeadLights.gameObject.SetActive (true);
			
			mission1 = "Obtain 1st position! \n CheckPoints: 5 \n OPPONENT Ambulances: 5";
			StartMissionMessage(0.1f, mission1);
		}
	}
	
	public void StartMissionMessage(float showtime, string str)
	{
		// Stops every coroutine on this component, including any earlier typing loop, so only one
		// typing chain runs at a time.
		StopAllCoroutines();
		isMissionTyping = false;
		StartCoroutine(MissionCorutine(showtime, str));
	}
	
	/// <summary>
	/// Each run waits t seconds, plays the click, types one character and then starts a fresh copy
	/// of itself. The chain ends on the first run after missionOne has set isMissionTyping. A
	/// 60-character text at 0.1 seconds per character takes about 6 seconds to type.
	/// </summary>
	IEnumerator MissionCorutine(float t, string str)	{
		
		if(!isMissionTyping)
		{
			yield return new WaitForSeconds(t);
			audioSource.GetComponent<AudioSource>().PlayOneShot(clip);
			
			missionOne(str);
			
			StartCoroutine (MissionCorutine (t, str));
			
		}
		
	}

	public void missionOne (string st) {
		

		// Appends characters from mission1, stopping at the length of the string passed in. Every
		// call from Starter passes mission1 itself. Once all characters are typed, it sets
		// isMissionTyping, which ends MissionCorutine.
		if (typedChars < st.Length ) {
			
			missionText.text = missionText.text + mission1 [typedChars];
			
			typedChars = typedChars + 1;
			
		}
		
		else {
			isMissionTyping = true;		
		}
	}
	
	public void OnButtonPlay() {
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		
		Time.timeScale = 1f;
		// Ends the typing loop before the text is cleared, so no late character appears
		// afterwards.
		StopAllCoroutines ();
		scriptSetAll.HoMoveOn();
		
		missionText.text = string.Empty;
		allPanels.transform.GetChild (4).gameObject.SetActive(false);
		missionText.gameObject.SetActive (false);
		
		ShowControls ();
		isTime = true;
		isStart = true;
		
	}
	
	/// <summary>
	/// Each frame this rereads PlayerPrefs, shows the current level's image (child lvlNo - 1 of
	/// lvlsImages) and refreshes the cash and the "checkpoints / total" text. It also opens the
	/// pause menu when Escape is released.
	/// </summary>
	void Update() {
		
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		carNo = PlayerPrefs.GetInt ("KartNo");
		unLockedLvl = PlayerPrefs.GetInt ("unLockedLevel");
		controlNo = PlayerPrefs.GetInt ("Controls");
		
		lvlsImages.transform.GetChild(lvlNo - 1).gameObject.SetActive(true);
		
		// Time stands at 0 once the race has ended, so there is nothing left to pause.
		if (!isPaused && Time.timeScale > 0) {
			if (Input.GetKeyUp (KeyCode.Escape)) {
				OnButtonPause ();
			}
		}
		
		cashText.text = PlayerPrefs.GetInt ("TotalCash").ToString();
		
		if(isRewind){

			OnRewind();

		}

		checkPointsText.text = checkPoints.ToString() + " / " + totalCheckPoints.ToString();

	}
	
	public void OnButtonMainMenu() {
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		Time.timeScale = 1f;
		Application.LoadLevel ("MainMenu");	
	}
	
	public void OnBtnOk() {
	}
	
	/// <summary>
	/// Each press flips child 1 of the object tagged PCar between on and off.
	/// </summary>
	public void OnBtnLightPress() {
		if (!isPressed) {
			
			GameObject.FindWithTag("PCar").transform.GetChild(1).gameObject.SetActive(true);
			isPressed = true;
			
		} else if (isPressed) {
			
			GameObject.FindWithTag("PCar").transform.GetChild(1).gameObject.SetActive(false);
			isPressed = false;
			
		}
		
	}

	public void OnRewind () {

	}
	
	/// <summary>
	/// Each call starts its own 3-second wait, after which the text is emptied.
	/// </summary>
	public void ShowInsText(string ins) {
		insText.text = ins.ToString ();
		StartCoroutine (InsWait());
	}
	
	IEnumerator InsWait() {
		yield return new WaitForSeconds (3f);
		insText.text = string.Empty;
	}
	
	public void OnButtonNextLevel() {
		
		// Levels run from 1 to 5. Below 5, LevelNo is raised by one and the scene reloads; at
		// level 5, the level selection scene loads instead.
		if (lvlNo != 5) {
			
			PlayerPrefs.SetInt ("LevelNo", PlayerPrefs.GetInt ("LevelNo") + 1);
			GetComponent<AudioSource>().PlayOneShot(btnPress);
			Application.LoadLevel (Application.loadedLevel);	
			
			// Assumes allPanels has at least seven children.
			for (int panel=0; panel<7; panel++) {
				
				allPanels.transform.GetChild(panel).gameObject.SetActive(false);
				
			}
			
			Time.timeScale = 1f;
			
			AllsStaticZero ();
			typedChars = 0;
			
		} else {

			Application.LoadLevel ("LevelSelection");

		}
	}
	
	/// <summary>
	/// Setting isPaused makes Update ignore further Escape presses until OnButtonResumeLevel clears
	/// it.
	/// </summary>
	public void OnButtonPause()	{
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		Time.timeScale = 0;
		
		isPaused = true;
		
		allPanels.transform.GetChild(0).gameObject.SetActive(true);
		MelrovikAds.getInterestitial("Pause");
		HideControls();
		
	}
	
	public void OnButtonResumeLevel() {
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		Time.timeScale = 1f;
		
		isPaused = false;
		
		allPanels.transform.GetChild(0).gameObject.SetActive(false);
		
		ShowControls();
		
	}
	
	public void OnButtonRestartLevel() {
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1f;	
		
		AllsStaticZero();
		
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		
	}
	
	/// <summary>
	/// Resets the shared static state, including HurdleDetection.health back to 100. Awake calls
	/// it, so every race that loads starts from these values.
	/// </summary>
	public void AllsStaticZero () {
		
		lvlPoints = 0;
		
		HurdleDetection.health = 100;
		checkPoints = 0;
		totalCheckPoints = 0;
		isTime = false;
		isStart = false;
	}
	
	public void ShowControls() {
		
		StartCoroutine (ShowControl ());
		
	}
	
	/// <summary>
	/// After 0.2 seconds, shows the control scheme stored under the Controls key: 0 means arrow
	/// buttons, 1 a steering wheel and 2 the accelerometer. Any other value leaves the scheme
	/// objects and components as they were. One second later, it unmutes the player, which the
	/// result methods mute, and shows the kart controls and the mini map.
	/// </summary>
	IEnumerator ShowControl() {
		yield return new WaitForSeconds (0.2f);
		
		GetComponent<AudioSource> ().PlayOneShot (btnPress);
		if (controlNo == 0) {
			
			arrowLeft.gameObject.SetActive (true);
			arrowRight.gameObject.SetActive (true);
			steer.gameObject.SetActive (false);
			
			this.GetComponent<accelerometerController>().enabled = false;
			this.GetComponent<SteeringWheelCanvas>().enabled = false;
		} else if (controlNo == 1) {

			arrowLeft.gameObject.SetActive (false);
			arrowRight.gameObject.SetActive (false);
			steer.gameObject.SetActive (true);
			
			this.GetComponent<accelerometerController>().enabled = false;
			this.GetComponent<SteeringWheelCanvas>().enabled = true;
			
		} else if(controlNo == 2) {
			
			arrowLeft.gameObject.SetActive (false);
			arrowRight.gameObject.SetActive (false);
			steer.gameObject.SetActive (false);
			
			this.GetComponent<accelerometerController>().enabled = true;
			this.GetComponent<SteeringWheelCanvas>().enabled = false;
		}
		gameControls.gameObject.SetActive (true);
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("Player").transform.GetComponent<AudioSource>().mute = false;
		kartControls.gameObject.SetActive (true);
		miniMapObjs.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Plays the button sound on every call, including the calls from Start, Starter and the result
	/// methods.
	/// </summary>
	public void HideControls() {
		
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		kartControls.gameObject.SetActive (false);
		gameControls.gameObject.SetActive (false);
		miniMapObjs.gameObject.SetActive(false);
	}
	public override void NetworkCallFailure(string errorMsg){
		
		MelrovikAds.init(null);
	}
	
	public override void NetworkCallSuccess(string data){
		
		MelrovikAds.init(data);
	}
}
