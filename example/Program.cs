// The host: plays the engine's part for the game's scripts. It runs as the Android player, loads the
// scenes the game asks for, plays the physics and the ad SDK, and is the player's hands, printing what
// a player would see from level selection to a won race and the next level's brief.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PelderixAdSdk;
using UnityEngine;

static class Program {

	const float Frame = 0.05f;
	static Dictionary<string, string> shown = new Dictionary<string, string> ();
	static HashSet<GameObject> touching = new HashSet<GameObject> ();

	static void Main () {
		// The engine's log goes to a file, as the player's log does, not among what the player sees.
		Console.SetError (new StreamWriter ("player.log") { AutoFlush = true });
		Application.platform = RuntimePlatform.Android;
		Load ("LevelSelection");
		Run (() => true);
		Show ("Level selection, levels unlocked", Scenes.Find<LevelSelection> ().levelsContent.Count (b => b.activeSelf));
		Scenes.Find<LevelSelection> ().OnBtnLevel1 ();
		Race ();
		Scenes.Find<GamePlayUIController> ().OnButtonNextLevel ();
		Run (() => Application.loadedLevelName == "GamePlay" && Scenes.Find<GamePlayUIController> ().isMissionTyping);
		Show ("Mission brief", Scenes.Find<GamePlayUIController> ().missionText.text);
		Console.WriteLine ("Settings menu, feedback button:");
		AdNetworkID_Android.SendFeedbackMail ();
		Console.WriteLine ("  " + AndroidJavaObject.log.Last ());
	}

	static void Race () {
		Run (() => Application.loadedLevelName == "GamePlay");
		GamePlayUIController ui = Scenes.Find<GamePlayUIController> ();
		GamePlayController gpc = Scenes.Find<GamePlayController> ();
		Run (() => ui.isMissionTyping, () => Show ("Camera view", Scenes.Find<SmoothFollow> ().view));
		Show ("Mission brief", ui.missionText.text);

		ui.OnButtonPlay ();
		GameObject player = GameObject.FindWithTag ("Player");
		LapManager lap = player.GetComponent<LapManager> ();
		VehicleControl car = player.GetComponent<VehicleControl> ();
		// The player's foot on the throttle.
		car.speed = 20f;
		Run (() => gpc.allPanels.transform.GetChild (2).gameObject.activeSelf, () => {
			player.transform.LookAt (lap.TotalWaypoints [lap.CurrentWaypointnumber]);
			Physics (player);
			Show ("Position", PositionManager.post);
			Show ("HUD checkpoints", ui.checkPointsText.text);
			Show ("Speed", car.speed);
			Show ("Opponent health bar", GameObject.FindWithTag ("Traffic").GetComponent<EnemyBusHealth> ().healthBar.fillAmount);
		});
		Show ("Win panel", gpc.posText.text + " | " + gpc.pointsText.text + " | " + gpc.timeText.text);
		Show ("Stars", Enumerable.Range (0, 3).Count (i => gpc.starsEarned.transform.GetChild (i).gameObject.activeSelf));
		Show ("TotalCash", PlayerPrefs.GetInt ("TotalCash"));
		Show ("LevelOpen", PlayerPrefs.GetInt ("LevelOpen"));
	}

	/// <summary>
	/// Steps frames until done, doing each before every frame, and loads the scene the game asks for.
	/// </summary>
	static void Run (Func<bool> done, Action each = null) {
		for (int frames = 0; frames < 5000; frames++) {
			if (each != null) {
				each ();
			}
			Engine.Step (Frame);
			if (Application.levelAsked != null) {
				Load (Application.levelAsked);
			}
			if (done ()) {
				return;
			}
		}
		throw new TimeoutException ("the game did not get there");
	}

	/// <summary>
	/// A scene these files don't hold is only named. The ad SDK, offline, tells each delegate of the
	/// new scene that its network call failed.
	/// </summary>
	static void Load (string scene) {
		Console.WriteLine ("Scene: " + scene);
		Application.levelAsked = null;
		if (!Scenes.Names.Contains (scene)) {
			return;
		}
		Scenes.Load (scene);
		shown.Clear ();
		touching.Clear ();
		foreach (GameObject g in GameObject.all.ToArray ()) {
			foreach (PELDERIXNetworkHandlerDelegate d in g.components.OfType<PELDERIXNetworkHandlerDelegate> ()) {
				d.NetworkCallFailure ("offline");
			}
		}
	}

	/// <summary>
	/// While time runs, a collider coming within 2.5 units of the player gets OnTriggerEnter, or both
	/// get OnCollisionEnter.
	/// </summary>
	static void Physics (GameObject player) {
		Collider body = player.GetComponent<Collider> ();
		foreach (GameObject g in GameObject.all.ToArray ()) {
			Collider other = g.GetComponent<Collider> ();
			bool near = other != null && g != player && g.activeInHierarchy && Time.timeScale > 0
				&& Vector3.Distance (g.transform.position, player.transform.position) < 2.5f;
			if (near && touching.Add (g)) {
				if (other.isTrigger) {
					g.SendMessage ("OnTriggerEnter", body);
				} else {
					g.SendMessage ("OnCollisionEnter", new Collision { collider = body });
					player.SendMessage ("OnCollisionEnter", new Collision { collider = other });
				}
			} else if (!near) {
				touching.Remove (g);
			}
		}
	}

	static void Show (string what, object value) {
		string text = value.ToString ().Replace ("\n", "/");
		if (!shown.TryGetValue (what, out string before) || before != text) {
			shown [what] = text;
			Console.WriteLine (what + ": " + text);
		}
	}
}
