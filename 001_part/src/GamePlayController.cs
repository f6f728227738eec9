/*
 * Runs the outcome of a race. Starter reads the chosen level from PlayerPrefs and shows only that
 * level's object under levelObjects. Update counts whole seconds while
 * GamePlayUIController.isStart is set. Other scripts call Win, Failed or Crashed, and each of
 * these does the same set of steps: it stops the timer flag, mutes the player, opens a result
 * panel under allPanels, hides the controls and freezes the game with Time.timeScale 0. Win also
 * pays 500 cash, shows stars from PositionManager.post and unlocks the next level. The two network
 * callbacks hand their result to the ad library's init, passing null on failure.
 */
using UnityEngine;
using PelderixAdSdk;
using UnityEngine.UI;

public class GamePlayController : PELDERIXNetworkHandlerDelegate {

	int lvlNo, unLockedLvl;
	public GameObject allPanels;
	public GameObject levelObjects;
	public GamePlayUIController gpuiScript;
	public AudioClip failSound;
	public AudioClip winSound;
	public Text pointsText;
	public Text timeText;
	public Text failText;
	public Text crashText;
	public Text posText;

	public GameObject starsEarned;
	public static float distance;
	int ntime;
	float myTime;

	// Use this for initialization
	void Start () {
		Starter();
	}
	
	public void Starter () {
		lvlNo = PlayerPrefs.GetInt ("LevelNo");
		unLockedLvl = PlayerPrefs.GetInt ("LevelOpen");

		// PlayerPrefs returns 0 for a LevelNo that was never set, so the key is stored as 1 and
		// the scene reloads, letting the next Starter find a real level.
		if (lvlNo == 0) {
			PlayerPrefs.SetInt ("LevelNo", 1);
			Application.LoadLevel (Application.loadedLevel);
			return;
		}

		// Assumes levelObjects has at least five children, one per level. All of them are hidden,
		// then child lvlNo - 1 is shown, so level 3 shows child 2.
		for (int lvls=0; lvls<5; lvls++) {
			
			levelObjects.transform.GetChild(lvls).gameObject.SetActive(false);
			
		}

		levelObjects.transform.GetChild(lvlNo - 1).gameObject.SetActive (true);

		Time.timeScale = 1f;
			
	}

	void Update () {
		if (GamePlayUIController.isStart) {
			myTime = myTime + Time.deltaTime;
			// Truncated to whole seconds, so 12.9 seconds of racing shows as 12 in Win.
			ntime = (int)myTime;
		} 
			
	}

	public void Win () { 
		Debug.Log ("in win");
		GamePlayUIController.isTime = false ;
		GamePlayUIController.lvlPoints += 500;

		PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + 500);

		GameObject.FindWithTag("Player").transform.GetComponent<AudioSource>().mute = true;
		GetComponent<AudioSource>().PlayOneShot(winSound);

		allPanels.transform.GetChild (2).gameObject.SetActive (true);

		posText.text = "Congratulations!\n Position obtained: " + PositionManager.post.ToString();

		// Position 1 lights three stars, position 2 lights two and position 3 lights one. Any
		// other position lights none.
		if (PositionManager.post == 1) {
			
			starsEarned.transform.GetChild(0).gameObject.SetActive(true);
			starsEarned.transform.GetChild(1).gameObject.SetActive(true);
			starsEarned.transform.GetChild(2).gameObject.SetActive(true);
		}if (PositionManager.post == 2) {
			
			starsEarned.transform.GetChild(0).gameObject.SetActive(true);
			starsEarned.transform.GetChild(1).gameObject.SetActive(true);
		}if (PositionManager.post == 3) {
			
			starsEarned.transform.GetChild(0).gameObject.SetActive(true);
		}

		pointsText.text = "Cash Reward: $" + GamePlayUIController.lvlPoints.ToString ();
		timeText.text = "Time Elapsed: " + ntime.ToString () + " sec";
		gpuiScript.HideControls ();

		Time.timeScale = 0;

		// Unlocks only when the played level is the newest open one, so replaying level 2 while
		// LevelOpen is 4 changes nothing.
		if (lvlNo == unLockedLvl) {

			PlayerPrefs.SetInt ("LevelOpen", PlayerPrefs.GetInt ("LevelOpen") + 1);
		}

		MelrovikAds.getInterestitial("GamePlay");

	}

	public void Failed() {

		Debug.Log ("in Fail");
		GamePlayUIController.isTime = false ;

		GameObject.FindWithTag("Player").transform.GetComponent<AudioSource>().mute = true;
		GetComponent<AudioSource>().PlayOneShot(failSound);

		failText.text = "You've lost the race.\n Try again by pressing the RESTART button!";

		allPanels.transform.GetChild (1).gameObject.SetActive (true);
		gpuiScript.HideControls ();
		MelrovikAds.getInterestitial("GamePlay");
		Time.timeScale = 0;
	}

	public void Crashed () {

		Debug.Log ("in Crash");
		GamePlayUIController.isTime = false ;
		// Takes this race's lvlPoints back out of the stored TotalCash.
		PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - GamePlayUIController.lvlPoints);
		GetComponent<AudioSource>().PlayOneShot(failSound);

		allPanels.transform.GetChild (5).gameObject.SetActive (true);

		crashText.text = "YOUR AMBULANCE GOT DAMAGED!";

		gpuiScript.HideControls ();
	

		MelrovikAds.getInterestitial("GamePlay");
		
		Time.timeScale = 0;

	}

	public override void NetworkCallFailure(string errorMsg){

		MelrovikAds.init(null);
	}
	
	public override void NetworkCallSuccess(string data){
		
		MelrovikAds.init(data);
	}
}
