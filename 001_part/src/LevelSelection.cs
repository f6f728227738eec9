/*
 * Shows the level buttons the player has unlocked and loads the GamePlay scene for the chosen
 * level. Awake clamps LevelOpen to the range 1 to 5. Start hides every entry in levelsContent, and
 * Update then enables and shows the first levelOpen entries each frame. Each level button stores
 * its number in LevelNo before loading, and the gameplay scripts read it from there. On Android,
 * Start builds a native exit dialog through a Java class, and Escape returns to the Settings
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	
	public GameObject loading, bg, panel1, backBtn, showNextBtn, showPrevBtn;
	public GameObject[] levelsContent;

	public int levelOpen;

	//scroller vars
	private bool isSelected;
	public AudioClip bsound;

	//exit
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;

	void Awake () {

		Debug.Log (PlayerPrefs.GetInt ("LevelOpen"));

		if (PlayerPrefs.GetInt ("LevelOpen") <= 0) {
			PlayerPrefs.SetInt ("LevelOpen", 1);
		}

		if (PlayerPrefs.GetInt ("LevelOpen") >= 6) {
			PlayerPrefs.SetInt ("LevelOpen", 5);
		}

		levelOpen = PlayerPrefs.GetInt ("LevelOpen");


	}

	void Start () {

		for (int i=0; i<levelsContent.Length; i++) {
			
			levelsContent[i].SetActive(false);
			
		}

		if (Application.platform == RuntimePlatform.Android)
		{
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
	}

	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {

			Application.LoadLevel ("Settings");
		}

		// With levelOpen at 3, entries 0 to 2 are shown. This assumes levelsContent has at least
		// levelOpen entries.
		for (int i=0; i<levelOpen; i++) {

			levelsContent[i].transform.GetComponent<Button>().enabled = true;
			levelsContent[i].SetActive(true);
		}
	}

	public void OnBtnBack() {
		GetComponent<AudioSource>().PlayOneShot(bsound);
		Application.LoadLevel ("Settings");
	}

	public void OnBtnLevel1() {

		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 1);
		Application.LoadLevel ("GamePlay");
	}

	public void OnBtnLevel2() {

		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 2);
		Application.LoadLevel ("GamePlay");

	}

	public void OnBtnLevel3() {

		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 3);
		Application.LoadLevel ("GamePlay");
	}

	public void OnBtnLevel4() {

		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 4);
		Application.LoadLevel ("GamePlay");
	}

	public void OnBtnLevel5() {

		OnLoading ();
		PlayerPrefs.SetInt ("LevelNo", 5);
		
		Application.LoadLevel ("GamePlay");
	}

	/// <summary>
	/// Swaps the background for the loading screen while the next scene loads.
	/// </summary>
	public void OnLoading () {
		GetComponent<AudioSource>().PlayOneShot(bsound);
		loading.gameObject.SetActive (true);
		bg.gameObject.SetActive (false);
	}

}
