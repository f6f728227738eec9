// The host's scenes, built in code in place of the engine's scene files: "LevelSelection" and
// "GamePlay", with every field and tag the scripts read. Art and sound are blank, named placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Objects join GameObject.all in the order they are made, and Engine.Step wakes, starts and
/// updates behaviours in that order, so the order of making is the scripts' order of running.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Program.Load only prints a scene not in this list. Application.levels takes this list too,
	/// so loadedLevel is 0 for LevelSelection and 1 for GamePlay.
	/// </summary>
	public static readonly string[] Names = { "LevelSelection", "GamePlay" };

	/// <summary>
	/// Unloads the scene there is and builds the one named; its first frame makes it start.
	/// </summary>
	public static void Load (string name) {
		// Clear drops the old objects, coroutines and Invokes. Time, PlayerPrefs and the game's
		// static fields keep their values into the new scene.
		Engine.Clear ();
		Application.levels = Names;
		Application.loadedLevelName = name;
		Application.levelAsked = null;
		if (name == "LevelSelection") {
			BuildLevelSelection ();
		} else {
			BuildGamePlay ();
		}
	}

	/// <summary>
	/// Returns the first component of type T in making order; First throws when no object has one.
	/// </summary>
	public static T Find<T> () {
		return GameObject.all.Select (g => g.GetComponent<T> ()).First (c => c != null);
	}

	/// <summary>
	/// The GameObject constructor registers the object and gives it a Transform. A parent is only
	/// recorded: an inactive parent hides its children through activeInHierarchy, but moving it
	/// moves none of them.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, string tag = "Untagged", bool active = true) {
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.SetActive (active);
		if (parent != null) {
			go.transform.SetParent (parent);
		}
		return go;
	}

	static Text Label (string name) {
		return Make (name).AddComponent<Text> ();
	}

	static Image Bar (string name) {
		return Make (name).AddComponent<Image> ();
	}

	static Material Art (string name) {
		return new Material { name = name };
	}

	static AudioClip Sound (string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Children are named name0, name1 and so on and take the active flag, while the group itself
	/// stays active. For Panel, the tests read child 0 after a pause, 1 on failure, 2 on a win, 4
	/// during the brief and 5 after a crash.
	/// </summary>
	static GameObject Group (string name, int children, bool active = true) {
		GameObject group = Make (name);
		for (int i = 0; i < children; i++) {
			Make (name + i, group.transform, active: active);
		}
		return group;
	}

	static void BuildLevelSelection () {
		GameObject menu = Make ("LevelSelection");
		menu.AddComponent<AudioSource> ();
		LevelSelection ls = menu.AddComponent<LevelSelection> ();
		ls.bsound = Sound ("button");
		ls.loading = Make ("Loading", active: false);
		ls.bg = Make ("Bg");
		ls.panel1 = Make ("Panel1");
		ls.backBtn = Make ("BackBtn");
		ls.showNextBtn = Make ("ShowNextBtn");
		ls.showPrevBtn = Make ("ShowPrevBtn");
		ls.levelsContent = Enumerable.Range (1, 5).Select (i => Make ("Level" + i)).ToArray ();
		foreach (GameObject button in ls.levelsContent) {
			button.AddComponent<Button> ();
		}
	}

	/// <summary>
	/// Each level's track is five waypoints 40 units apart along +z, with its checkpoints from
	/// z 60 and a nitro at z 30. One opponent starts ahead of the player, one behind.
	/// </summary>
	static void BuildGamePlay () {
		// LevelNo is 0 while unset, so the opponents' path index falls back to 0, which is level
		// 1.
		int level = Math.Max (1, PlayerPrefs.GetInt ("LevelNo"));
		GameObject levels = Make ("LevelObjects");
		Transform[] paths = new Transform[5], checks = new Transform[5];
		for (int l = 0; l < 5; l++) {
			Transform root = Make ("Level" + (l + 1), levels.transform).transform;
			paths [l] = Make ("Waypoints", root).transform;
			checks [l] = Make ("CheckPoints", root).transform;
			for (int w = 0; w < 5; w++) {
				// Waypoints sit at z 40, 80, 120, 160 and 200, so a racer starting at the origin
				// faces the first one straight ahead.
				Make ("Waypoint" + w, paths [l]).transform.position = new Vector3 (0, 0, 40 * (w + 1));
			}
			// Level l+1 gets l+1 checkpoints, so level 3 has three, at z 60, 80 and 100.
			// SetAllForLevels reads that child count as the total.
			for (int c = 0; c <= l; c++) {
				GameObject check = Make ("CheckPoint" + c, checks [l]);
				check.transform.position = new Vector3 (0, 0, 60 + 20 * c);
				check.AddComponent<Collider> ().isTrigger = true;
				check.AddComponent<MeshRenderer> ();
				check.AddComponent<CheckPointsCount> ();
			}
			GameObject nitro = Make ("Nitro", root);
			nitro.transform.position = new Vector3 (0, 0, 30);
			nitro.AddComponent<Collider> ().isTrigger = true;
			nitro.AddComponent<NitroBooster> ().nitroUp = Sound ("nitroUp");
		}

		GameObject controller = Make ("GameController", tag: "GameController2");
		controller.AddComponent<AudioSource> ();
		// The tilt and wheel components sit on GamePlayUIController's own object, where the tests
		// reach them through its GetComponent.
		controller.AddComponent<accelerometerController> ();
		controller.AddComponent<SteeringWheelCanvas> ();
		// GamePlayUIController's Start stops time for the intro; GamePlayController's, after it,
		// sets time going again, so that the intro's waits run.
		GamePlayUIController ui = controller.AddComponent<GamePlayUIController> ();
		GamePlayController gpc = controller.AddComponent<GamePlayController> ();
		// Both controllers share the one group of seven panels, so a panel that one controller
		// shows is the panel the other reads.
		gpc.allPanels = ui.allPanels = Group ("Panel", 7, false);
		gpc.levelObjects = levels;
		gpc.gpuiScript = ui;
		gpc.failSound = Sound ("fail");
		gpc.winSound = Sound ("win");
		gpc.pointsText = Label ("PointsText");
		gpc.timeText = Label ("TimeText");
		gpc.failText = Label ("FailText");
		gpc.crashText = Label ("CrashText");
		gpc.posText = Label ("PosText");
		gpc.starsEarned = Group ("Star", 3, false);

		ui.gpc = gpc;
		ui.ambientColors = new GamePlayUIController.AmbientColors {
			colorDay = new GamePlayUIController.AmbientColors.ColorDay { r1 = 1f, b1 = 0.9f, g1 = 0.8f, a1 = 1f },
			colorNight = new GamePlayUIController.AmbientColors.ColorNight { r2 = 0.1f, b2 = 0.3f, g2 = 0.2f, a2 = 1f }
		};
		ui.kartControls = Make ("KartControls");
		ui.arrowLeft = Make ("ArrowLeft");
		ui.arrowRight = Make ("ArrowRight");
		ui.steer = Make ("Steer");
		ui.gameControls = Make ("GameControls");
		ui.miniMapObjs = Make ("MiniMap");
		ui.lvlsImages = Group ("LevelImage", 5, false);
		ui.daySky = Art ("daySky");
		ui.nightSky = Art ("nightSky");
		ui.rainSky = Art ("rainSky");
		ui.clip = Sound ("type");
		ui.btnPress = Sound ("button");
		ui.audioSource = controller.GetComponent<AudioSource> ();
		ui.tc = controller.AddComponent<TimeController> ();
		ui.missionText = Label ("MissionText");
		ui.insText = Label ("InsText");
		ui.cashText = Label ("CashText");
		ui.checkPointsText = Label ("CheckPointsText");
		ui.directionalLight = Make ("DirectionalLight");

		// The player's collider is not a trigger, so when an opponent comes near, Program.Physics
		// sends OnCollisionEnter to both.
		GameObject player = Make ("Player", tag: "Player");
		player.AddComponent<AudioSource> ();
		player.AddComponent<Collider> ();
		player.AddComponent<MeshRenderer> ();
		LapManager lap = Racer (player, paths);
		lap.wrongWay = Make ("WrongWay", active: false);
		HurdleDetection damage = player.AddComponent<HurdleDetection> ();
		damage.healthBar = Bar ("PlayerHealth");
		damage.crashS = Sound ("crash");
		player.AddComponent<VehicleControl> ();
		BusSelectok skin = player.AddComponent<BusSelectok> ();
		skin.b1 = Art ("bus1");
		skin.b2 = Art ("bus2");
		skin.b3 = Art ("bus3");
		// The car's children are Body then HeadLights, so child 1 is the headlights, which start
		// off.
		GameObject car = Make ("Car", player.transform, "PCar");
		Make ("Body", car.transform);
		ui.playerHeadLights = Make ("HeadLights", car.transform, active: false);

		// The camera's children are Flare then Rain, so child 1 is the rain, which the tests see
		// shown only on level 4.
		GameObject camera = Make ("MainCamera", tag: "MainCamera");
		camera.AddComponent<SmoothFollow> ().target = player.transform;
		Make ("Flare", camera.transform);
		Make ("Rain", camera.transform, active: false);

		hoMove[] movers = new hoMove[2];
		// Index 0 is the player itself, so PositionManager ranks it among all three racers.
		LapManager[] racers = { lap, null, null };
		for (int i = 0; i < 2; i++) {
			GameObject bus = Make ("Opponent" + i, tag: "Traffic");
			// Opponent 0 starts at z 10 and opponent 1 at z -5. From waypoint 0 at z 40 they are
			// 30 and 45 units away and the player is 40, so the player starts second.
			bus.transform.position = new Vector3 (0, 0, 10 - 15 * i);
			bus.AddComponent<Collider> ();
			bus.AddComponent<EnemyBusHealth> ().healthBar = Bar ("OpponentHealth" + i);
			movers [i] = bus.AddComponent<hoMove> ();
			movers [i].path = paths [level - 1];
			racers [i + 1] = Racer (bus, paths);
		}

		GameObject walker = Make ("Pedestrian", tag: "Civilian");
		walker.transform.position = new Vector3 (30, 0, 50);
		walker.AddComponent<Collider> ();
		Transform crossing = Make ("Crossing").transform;
		crossing.position = new Vector3 (15, 0, 50);
		walker.AddComponent<MoveToTarget> ().targetToMove = crossing;
		GameObject traffic = Make ("TrafficCar");
		traffic.AddComponent<NavMeshAgent> ();
		Transform goal = Make ("TrafficGoal").transform;
		goal.position = new Vector3 (50, 0, 100);
		traffic.AddComponent<AgentDestination> ().Destination = goal;

		// Made last, so in each frame PositionManager and SetAllForLevels run after every racer's
		// components.
		GameObject race = Make ("Race");
		PositionManager positions = race.AddComponent<PositionManager> ();
		positions.player = lap;
		positions.racers = racers;
		ui.scriptSetAll = race.AddComponent<SetAllForLevels> ();
		ui.scriptSetAll.opponents = movers;
		ui.scriptSetAll.checkPointsLevels = checks;
	}

	/// <summary>
	/// Every racer races one lap and is given the waypoint parents of all five levels as L1cols to
	/// L5cols.
	/// </summary>
	static LapManager Racer (GameObject racer, Transform[] paths) {
		LapManager lap = racer.AddComponent<LapManager> ();
		lap.TotalLaps = 1;
		lap.L1cols = paths [0];
		lap.L2cols = paths [1];
		lap.L3cols = paths [2];
		lap.L4cols = paths [3];
		lap.L5cols = paths [4];
		return lap;
	}
}
