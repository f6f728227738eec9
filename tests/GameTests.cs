using System;
using System.Linq;
using PelderixAdSdk;
using UnityEngine;
using Xunit;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene with the example's scene builder and drives it frame by frame.
/// </summary>
public class GameTests {

	const float Frame = 0.05f;

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every one. Time.time keeps
	/// growing across tests; Invoke and coroutine waits are counted from the current time, so this
	/// does not affect them.
	/// </summary>
	public GameTests () {
		PlayerPrefs.DeleteAll ();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Time.timeScale = 1f;
		MelrovikAds.placementsAsked.Clear ();
	}

	static void Load (string scene, params (string key, int value)[] prefs) {
		foreach (var pref in prefs) {
			PlayerPrefs.SetInt (pref.key, pref.value);
		}
		Scenes.Load (scene);
		Engine.Step (Frame);
	}

	static void Run (float seconds) {
		// Frames are rounded from seconds: 0.25 gives 5, 2.9 gives 58 and 4.5 gives 90.
		for (int i = 0; i < Math.Round (seconds / Frame); i++) {
			Engine.Step (Frame);
		}
	}

	static GameObject Tagged (string tag) {
		return GameObject.FindWithTag (tag);
	}

	static Collision HitBy (string tag) {
		GameObject other = new GameObject (tag) { tag = tag };
		return new Collision { collider = other.AddComponent<Collider> () };
	}

	static bool Panel (int index) {
		return Scenes.Find<GamePlayController> ().allPanels.transform.GetChild (index).gameObject.activeSelf;
	}

	[Theory]
	[InlineData (0, 1)]
	[InlineData (3, 3)]
	[InlineData (7, 5)]
	public void LevelSelectionShowsTheUnlockedLevelsOnly (int levelOpen, int shown) {
		Load ("LevelSelection", ("LevelOpen", levelOpen));
		// LevelOpen is stored back clamped, so 0 becomes 1 and 7 becomes 5, equal to the number of
		// buttons left active.
		Assert.Equal (shown, Scenes.Find<LevelSelection> ().levelsContent.Count (b => b.activeSelf));
		Assert.Equal (shown, PlayerPrefs.GetInt ("LevelOpen"));
	}

	[Fact]
	public void ALevelButtonStartsThatLevelAndBackGoesToSettings () {
		Load ("LevelSelection");
		LevelSelection menu = Scenes.Find<LevelSelection> ();
		menu.OnBtnLevel4 ();
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal ("GamePlay", Application.levelAsked);
		Assert.True (menu.loading.activeSelf);
		menu.OnBtnBack ();
		Assert.Equal ("Settings", Application.levelAsked);
	}

	[Fact]
	public void OnAndroidTheExitDialogIsMadeAndEscapeGoesToSettings () {
		Application.platform = RuntimePlatform.Android;
		Load ("LevelSelection");
		// Loading the menu on Android makes one Java call for the exit dialog, which is read here
		// as its logged line.
		Assert.Equal ("com.unity.exitdialog.MainActivity.CreateExitDialog()", AndroidJavaObject.log.Last ());
		// Step clears keyUp at the end of the frame, so Escape counts for this one frame only.
		Input.keyUp = KeyCode.Escape;
		Engine.Step (Frame);
		Assert.Equal ("Settings", Application.levelAsked);
	}

	[Fact]
	public void OnlyTheChosenLevelIsShown () {
		Load ("GamePlay", ("LevelNo", 3));
		Transform levels = Scenes.Find<GamePlayController> ().levelObjects.transform;
		Assert.Equal (new[] { false, false, true, false, false }, Enumerable.Range (0, 5).Select (i => levels.GetChild (i).gameObject.activeSelf));
	}

	[Fact]
	public void WithNoLevelChosenLevelOneIsStoredAndTheSceneReloaded () {
		Load ("GamePlay");
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal ("GamePlay", Application.levelAsked);
	}

	[Fact]
	public void TheLightFollowsTheLevel () {
		Load ("GamePlay", ("LevelNo", 5));
		GamePlayUIController ui = Scenes.Find<GamePlayUIController> ();
		Color night = RenderSettings.ambientLight;
		Assert.False (ui.directionalLight.activeSelf);
		Assert.Same (ui.nightSky, RenderSettings.skybox);
		// The builder's night is r2 0.1, b2 0.3, g2 0.2, a2 1.
		Assert.Equal (new[] { 0.1f, 0.2f, 0.3f, 1f }, new[] { night.r, night.g, night.b, night.a });
		// Each Load rebuilds the scene but keeps PlayerPrefs and RenderSettings, so each level's
		// sky replaces the one before.
		Load ("GamePlay", ("LevelNo", 4));
		Assert.Same (Scenes.Find<GamePlayUIController> ().rainSky, RenderSettings.skybox);
		Assert.True (Tagged ("MainCamera").transform.GetChild (1).gameObject.activeSelf);
		Load ("GamePlay", ("LevelNo", 1));
		Assert.Same (Scenes.Find<GamePlayUIController> ().daySky, RenderSettings.skybox);
		Assert.False (Tagged ("MainCamera").transform.GetChild (1).gameObject.activeSelf);
	}

	[Fact]
	public void TheIntroSweepsTheCameraThenTypesTheBriefUntilPlay () {
		Load ("GamePlay", ("LevelNo", 2));
		GamePlayUIController ui = Scenes.Find<GamePlayUIController> ();
		// 4.5 seconds in, the camera is on view 3. Three seconds later it is back on view 0, with
		// the brief panel, child 4, shown.
		Run (4.5f);
		Assert.Equal (3, Scenes.Find<SmoothFollow> ().view);
		Run (3f);
		Assert.Equal (0, Scenes.Find<SmoothFollow> ().view);
		Assert.True (Panel (4));
		Run (1f);
		// After one more second the first ten characters of the brief are typed, and after six
		// more the whole brief is there.
		Assert.Equal (ui.mission1.Substring (0, 10), ui.missionText.text);
		Run (6f);
		Assert.Equal ("Obtain 1st position! \n CheckPoints: 2 \n OPPONENT Ambulances: 3", ui.missionText.text);
		Vector3 start = Tagged ("Traffic").transform.position;
		ui.OnButtonPlay ();
		Run (0.25f);
		Assert.False (Panel (4));
		Assert.NotEqual (start.z, Tagged ("Traffic").transform.position.z);
		Assert.True (ui.gameControls.activeSelf);
	}

	[Theory]
	[InlineData (0, true, false, false)]
	[InlineData (1, false, true, false)]
	[InlineData (2, false, false, true)]
	public void TheControlsFollowTheScheme (int scheme, bool arrows, bool wheel, bool tilt) {
		Load ("GamePlay", ("LevelNo", 1), ("Controls", scheme));
		GamePlayUIController ui = Scenes.Find<GamePlayUIController> ();
		ui.OnButtonPlay ();
		Run (0.25f);
		Assert.Equal (arrows, ui.arrowLeft.activeSelf && ui.arrowRight.activeSelf);
		Assert.Equal (wheel, ui.steer.activeSelf);
		Assert.Equal (wheel, ui.GetComponent<SteeringWheelCanvas> ().enabled);
		Assert.Equal (tilt, ui.GetComponent<accelerometerController> ().enabled);
	}

	[Fact]
	public void PauseStopsTimeUntilResume () {
		Load ("GamePlay", ("LevelNo", 1));
		GamePlayUIController ui = Scenes.Find<GamePlayUIController> ();
		ui.OnButtonPause ();
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Panel (0));
		Assert.Equal ("Pause", MelrovikAds.placementsAsked.Last ());
		ui.OnButtonResumeLevel ();
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Panel (0));
		// Escape in a running race pauses too; after Failed, Escape leaves the pause panel hidden.
		Input.keyUp = KeyCode.Escape;
		Engine.Step (Frame);
		Assert.True (ui.isPaused);
		ui.OnButtonResumeLevel ();
		Scenes.Find<GamePlayController> ().Failed ();
		Input.keyUp = KeyCode.Escape;
		Engine.Step (Frame);
		Assert.False (Panel (0));
	}

	[Fact]
	public void TheRaceButtonsRestartLeaveAndGoOn () {
		Load ("GamePlay", ("LevelNo", 2));
		GamePlayUIController ui = Scenes.Find<GamePlayUIController> ();
		GamePlayUIController.checkPoints = 2;
		GamePlayUIController.lvlPoints = 300;
		HurdleDetection.health = 40;
		ui.OnButtonRestartLevel ();
		Assert.Equal ("GamePlay", Application.levelAsked);
		// Restart zeroes the checkpoints, the total checkpoints and the level points, and sets
		// health back to 100, before reloading.
		Assert.Equal (new[] { 0, 0, 0, 100 }, new[] { GamePlayUIController.checkPoints, GamePlayUIController.totalCheckPoints, GamePlayUIController.lvlPoints, HurdleDetection.health });
		ui.OnButtonMainMenu ();
		Assert.Equal ("MainMenu", Application.levelAsked);
		// Next level stores LevelNo plus one and reloads, but from level 5 it goes to level
		// selection instead.
		ui.OnButtonNextLevel ();
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal ("GamePlay", Application.levelAsked);
		Load ("GamePlay", ("LevelNo", 5));
		Scenes.Find<GamePlayUIController> ().OnButtonNextLevel ();
		Assert.Equal ("LevelSelection", Application.levelAsked);
	}

	[Fact]
	public void HeadlightsToggleAndInstructionsClearAfterThreeSeconds () {
		Load ("GamePlay", ("LevelNo", 1));
		GamePlayUIController ui = Scenes.Find<GamePlayUIController> ();
		GameObject lights = Tagged ("PCar").transform.GetChild (1).gameObject;
		ui.OnBtnLightPress ();
		Assert.True (lights.activeSelf);
		ui.OnBtnLightPress ();
		Assert.False (lights.activeSelf);
		ui.ShowInsText ("Turn left");
		// 58 frames (2.9 seconds) keep the text; two more frames reach 3 seconds and clear it.
		Run (2.9f);
		Assert.Equal ("Turn left", ui.insText.text);
		Run (0.1f);
		Assert.Equal ("", ui.insText.text);
	}

	[Fact]
	public void TheHudShowsCashCheckpointsAndTheLevelImage () {
		Load ("GamePlay", ("LevelNo", 3), ("TotalCash", 750));
		GamePlayUIController ui = Scenes.Find<GamePlayUIController> ();
		Assert.Equal ("750", ui.cashText.text);
		Assert.Equal ("0 / 3", ui.checkPointsText.text);
		Assert.True (ui.lvlsImages.transform.GetChild (2).gameObject.activeSelf);
	}

	[Fact]
	public void WaypointsCountWithinTwentyUnitsAndTheLastWinsInFirst () {
		Load ("GamePlay", ("LevelNo", 1));
		LapManager lap = Tagged ("Player").GetComponent<LapManager> ();
		// Waypoint 0 is at z 40. From z 19 it is 21 units away and not reached; from z 21 it is 19
		// away and counted.
		lap.transform.position = new Vector3 (0, 0, 19);
		Engine.Step (Frame);
		Assert.Equal (0, lap.CurrentWaypointnumber);
		lap.transform.position = new Vector3 (0, 0, 21);
		Engine.Step (Frame);
		Assert.Equal (1, lap.CurrentWaypointnumber);
		// Standing on the last waypoint, z 200, with index 4 completes the one lap. The lap count
		// becomes 1, the index wraps to 0, and the win panel shows.
		lap.CurrentWaypointnumber = 4;
		lap.transform.position = new Vector3 (0, 0, 200);
		Engine.Step (Frame);
		Assert.Equal (new[] { 1, 0 }, new[] { lap.CurrentLap, lap.CurrentWaypointnumber });
		Assert.True (Panel (2));
	}

	[Fact]
	public void FinishingSecondOrBehindAnOpponentFails () {
		Load ("GamePlay", ("LevelNo", 1));
		LapManager lap = Tagged ("Player").GetComponent<LapManager> ();
		// An opponent already on lap 1 is ahead, so the player finishes second and gets the fail
		// panel, not the win panel.
		Scenes.Find<PositionManager> ().racers [1].CurrentLap = 1;
		Engine.Step (Frame);
		lap.CurrentWaypointnumber = 4;
		lap.transform.position = new Vector3 (0, 0, 200);
		Engine.Step (Frame);
		Assert.True (Panel (1));
		Assert.False (Panel (2));

		Load ("GamePlay", ("LevelNo", 1));
		LapManager opponent = Tagged ("Traffic").GetComponent<LapManager> ();
		opponent.CurrentWaypointnumber = 4;
		opponent.transform.position = new Vector3 (0, 0, 200);
		Engine.Step (Frame);
		Assert.True (Panel (1));
	}

	[Fact]
	public void WrongWayShowsOnlyWhileRacingAndMoreThan120DegreesOff () {
		Load ("GamePlay", ("LevelNo", 1));
		Transform player = Tagged ("Player").transform;
		GameObject wrongWay = player.GetComponent<LapManager> ().wrongWay;
		// Facing 180 degrees away counts for nothing until isTime is set. isTime is static and the
		// constructor does not reset it.
		player.rotation = Quaternion.Euler (0, 180, 0);
		Engine.Step (Frame);
		Assert.False (wrongWay.activeSelf);
		GamePlayUIController.isTime = true;
		// The track runs along +z from the origin, so the yaw is the angle off the next waypoint:
		// 119 degrees stays hidden and 121 shows.
		player.rotation = Quaternion.Euler (0, 119, 0);
		Engine.Step (Frame);
		Assert.False (wrongWay.activeSelf);
		player.rotation = Quaternion.Euler (0, 121, 0);
		Engine.Step (Frame);
		Assert.True (wrongWay.activeSelf);
	}

	[Fact]
	public void ThePositionCountsTheRacersAhead () {
		Load ("GamePlay", ("LevelNo", 1));
		LapManager[] racers = Scenes.Find<PositionManager> ().racers;
		// All at waypoint 0: one opponent nearer to it, one farther.
		Assert.Equal (2, PositionManager.post);
		// Opponent 1 on a later lap passes the player, who drops to 3. A later waypoint for the
		// player puts it first, and opponent 0 two waypoints on puts the player back to 2.
		racers [2].CurrentLap = 1;
		Engine.Step (Frame);
		Assert.Equal (3, PositionManager.post);
		racers [2].CurrentLap = 0;
		racers [0].CurrentWaypointnumber = 1;
		Engine.Step (Frame);
		Assert.Equal (1, PositionManager.post);
		racers [1].CurrentWaypointnumber = 2;
		Engine.Step (Frame);
		Assert.Equal (2, PositionManager.post);
	}

	[Theory]
	[InlineData (1, 3)]
	[InlineData (2, 2)]
	[InlineData (3, 1)]
	[InlineData (4, 0)]
	public void AWinPaysAndLightsStarsByPosition (int position, int stars) {
		Load ("GamePlay", ("LevelNo", 2), ("LevelOpen", 2), ("TotalCash", 100));
		GamePlayController gpc = Scenes.Find<GamePlayController> ();
		PositionManager.post = position;
		gpc.Win ();
		// Positions 1 to 4 light 3, 2, 1 and 0 stars. The reward is 500 either way, so cash goes
		// from 100 to 600, and winning level 2 while LevelOpen is 2 opens level 3.
		Assert.Equal (stars, Enumerable.Range (0, 3).Count (i => gpc.starsEarned.transform.GetChild (i).gameObject.activeSelf));
		Assert.Equal ("Cash Reward: $500", gpc.pointsText.text);
		Assert.Equal (new[] { 600, 3 }, new[] { PlayerPrefs.GetInt ("TotalCash"), PlayerPrefs.GetInt ("LevelOpen") });
		Assert.True (Panel (2));
		Assert.Equal ("GamePlay", MelrovikAds.placementsAsked.Last ());
	}

	[Fact]
	public void WinningAnEarlierLevelUnlocksNothing () {
		Load ("GamePlay", ("LevelNo", 2), ("LevelOpen", 4));
		Scenes.Find<GamePlayController> ().Win ();
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelOpen"));
	}

	[Fact]
	public void FailingShowsItsPanelAndACrashTakesTheRewardBack () {
		Load ("GamePlay", ("LevelNo", 1), ("TotalCash", 1000));
		GamePlayController gpc = Scenes.Find<GamePlayController> ();
		gpc.Failed ();
		Assert.True (Panel (1));
		Assert.Equal (0f, Time.timeScale);
		// Crashed takes this level's points back from the cash, so 1000 less 200 leaves 800.
		// Failed and Crashed each ask for the GamePlay interstitial.
		GamePlayUIController.lvlPoints = 200;
		gpc.Crashed ();
		Assert.True (Panel (5));
		Assert.Equal (800, PlayerPrefs.GetInt ("TotalCash"));
		Assert.Equal (new[] { "GamePlay", "GamePlay" }, MelrovikAds.placementsAsked);
	}

	[Fact]
	public void EachHitButGroundCostsThreeAndThe34thCrashes () {
		Load ("GamePlay", ("LevelNo", 1));
		GameObject player = Tagged ("Player");
		// A Street hit costs nothing. Each Wall hit costs 3, so 33 hits leave 1 health with no
		// crash panel, and the 34th takes it to -2 and shows panel 5.
		player.SendMessage ("OnCollisionEnter", HitBy ("Street"));
		Assert.Equal (100, HurdleDetection.health);
		for (int i = 0; i < 33; i++) {
			player.SendMessage ("OnCollisionEnter", HitBy ("Wall"));
		}
		Assert.False (Panel (5));
		player.SendMessage ("OnCollisionEnter", HitBy ("Wall"));
		Assert.Equal (-2, HurdleDetection.health);
		Assert.True (Panel (5));
		player.GetComponent<HurdleDetection> ().OnRefreshBtn ();
		Assert.Equal (3f, player.transform.position.y);
	}

	[Fact]
	public void HittingACivilianFailsTheRace () {
		Load ("GamePlay", ("LevelNo", 1));
		Tagged ("Player").SendMessage ("OnCollisionEnter", HitBy ("Civilian"));
		Assert.Equal (97, HurdleDetection.health);
		Assert.True (Panel (1));
	}

	[Fact]
	public void AnOpponentLosesHealthOncePerHalfSecondAndPaysWhenWrecked () {
		Load ("GamePlay", ("LevelNo", 1), ("TotalCash", 50));
		GameObject bus = Tagged ("Traffic");
		Collision byPlayer = new Collision { collider = Tagged ("Player").GetComponent<Collider> () };
		// Two hits at the same moment take off only one 0.15, because the second comes within half
		// a second of the first. After 0.5 seconds the next hit counts.
		bus.SendMessage ("OnCollisionEnter", byPlayer);
		bus.SendMessage ("OnCollisionEnter", byPlayer);
		Assert.Equal (0.85f, bus.GetComponent<EnemyBusHealth> ().healthBar.fillAmount);
		Run (0.5f);
		bus.SendMessage ("OnCollisionEnter", byPlayer);
		Assert.Equal (0.7f, bus.GetComponent<EnemyBusHealth> ().healthBar.fillAmount, 4);
		// Play starts the opponent moving, so its standing still after Hit(70) shows that the
		// wreck stopped it.
		Scenes.Find<GamePlayUIController> ().OnButtonPlay ();
		bus.GetComponent<EnemyBusHealth> ().Hit (70);
		Vector3 wrecked = bus.transform.position;
		// The 100 reward comes at 2 seconds, not at 1.9, and a hit on the wreck pays nothing more.
		Run (1.9f);
		Assert.Equal (wrecked.z, bus.transform.position.z);
		Assert.Equal (50, PlayerPrefs.GetInt ("TotalCash"));
		Run (0.1f);
		Assert.Equal (150, PlayerPrefs.GetInt ("TotalCash"));
		bus.SendMessage ("OnCollisionEnter", byPlayer);
		Run (2f);
		Assert.Equal (150, PlayerPrefs.GetInt ("TotalCash"));
	}

	[Fact]
	public void OnlyThePlayerCountsACheckpoint () {
		Load ("GamePlay", ("LevelNo", 2));
		GameObject check = Scenes.Find<SetAllForLevels> ().checkPointsLevels [1].GetChild (0).gameObject;
		check.SendMessage ("OnTriggerEnter", Tagged ("Traffic").GetComponent<Collider> ());
		Assert.Equal (0, GamePlayUIController.checkPoints);
		check.SendMessage ("OnTriggerEnter", Tagged ("Player").GetComponent<Collider> ());
		Assert.Equal (1, GamePlayUIController.checkPoints);
		Assert.False (check.GetComponent<MeshRenderer> ().enabled);
	}

	[Fact]
	public void OnlyThePlayerTakesANitro () {
		Load ("GamePlay", ("LevelNo", 1));
		GameObject nitro = Scenes.Find<NitroBooster> ().gameObject;
		VehicleControl car = Tagged ("Player").GetComponent<VehicleControl> ();
		car.speed = 10f;
		// The opponent leaves the nitro in place. The player takes it, its speed goes from 10 to
		// 14 with the 40 percent boost, and the nitro is hidden.
		nitro.SendMessage ("OnTriggerEnter", Tagged ("Traffic").GetComponent<Collider> ());
		Assert.True (nitro.activeSelf);
		nitro.SendMessage ("OnTriggerEnter", Tagged ("Player").GetComponent<Collider> ());
		Assert.Equal (14f, car.speed, 4);
		Assert.False (nitro.activeSelf);
	}

	[Fact]
	public void TheBusSkinFollowsVehicleNo () {
		Load ("GamePlay", ("LevelNo", 1));
		// VehicleNo unset gives bus1 and 2 gives bus3. The second Load keeps LevelNo 1 from the
		// first.
		Assert.Equal ("bus1", Tagged ("Player").GetComponent<MeshRenderer> ().material.name);
		Load ("GamePlay", ("VehicleNo", 2));
		Assert.Equal ("bus3", Tagged ("Player").GetComponent<MeshRenderer> ().material.name);
		PlayerPrefs.SetInt ("VehicleNo", 3);
		Scenes.Load ("GamePlay");
		// For VehicleNo 3, the material set before the first frame is still there after that
		// frame.
		Material paint = Tagged ("Player").GetComponent<MeshRenderer> ().material = new Material ();
		Engine.Step (Frame);
		Assert.Same (paint, Tagged ("Player").GetComponent<MeshRenderer> ().material);
	}

	[Fact]
	public void MoversHeadForTheirTargets () {
		Load ("GamePlay", ("LevelNo", 1));
		AgentDestination traffic = Scenes.Find<AgentDestination> ();
		Vector3 goal = traffic.Destination.position;
		// Moving the goal to the origin after the first frame leaves the agent's destination at
		// the goal's first z, 100.
		traffic.Destination.position = new Vector3 (0, 0, 0);
		Engine.Step (Frame);
		Assert.Equal (goal.z, traffic.GetComponent<NavMeshAgent> ().destination.z);
		Transform walker = Tagged ("Civilian").transform;
		float x = walker.position.x;
		// The walker starts 15 units from its crossing, covers 1.8 in one second, and stops on the
		// crossing at x 15.
		Run (1f);
		Assert.Equal (x - 1.8f, walker.position.x, 3);
		Run (10f);
		Assert.Equal (15f, walker.position.x);
	}

	[Fact]
	public void TheCameraFollowsThePlayerFromEachViewInTurn () {
		Load ("GamePlay", ("LevelNo", 1));
		SmoothFollow cam = Scenes.Find<SmoothFollow> ();
		// On the first frame, view 0 puts the camera 8 behind and 3 above the player at the
		// origin.
		Assert.Equal (new[] { 0f, 3f, -8f }, new[] { cam.transform.position.x, cam.transform.position.y, cam.transform.position.z });
		for (int i = 0; i < 3; i++) {
			cam.OnCameraSwitch ();
		}
		Engine.Step (Frame);
		// Three switches reach view 3, which is 20 behind; a fourth wraps to 0, since there are
		// four distances.
		Assert.Equal (-20f, cam.transform.position.z);
		cam.OnCameraSwitch ();
		Assert.Equal (0, cam.view);
	}

	[Fact]
	public void TheFeedbackMailGivesTheJavaPluginItsFieldsInOrder () {
		AdNetworkID_Android.SendFeedbackMail ();
		// The logged line holds the Java class, the method, and the mail fields joined by commas
		// in argument order.
		Assert.Equal ("com.oas.emailcompose.EmailActivity.sendEmail(Kids Racing Ambulance 3D, com.example.kids.racing.ambulance, 1 , 1.0, feedback@mail.example)", AndroidJavaObject.log.Last ());
	}

	[Fact]
	public void TheAdSdkIsSetUpWithTheDataOrWithNone () {
		Load ("GamePlay", ("LevelNo", 1));
		// Both controllers act as SDK delegates: success passes the data to init, and failure
		// passes null.
		foreach (PELDERIXNetworkHandlerDelegate handler in new PELDERIXNetworkHandlerDelegate[] { Scenes.Find<GamePlayController> (), Scenes.Find<GamePlayUIController> () }) {
			handler.NetworkCallSuccess ("ads: on");
			Assert.Equal ("ads: on", MelrovikAds.configuration);
			handler.NetworkCallFailure ("offline");
			Assert.Null (MelrovikAds.configuration);
		}
	}
}
