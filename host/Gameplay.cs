// Scene 5, the gameplay scene, as ../shared/scenes.md lists it. The bus stands at the origin facing +z; the
// levels' stops lie far along -x, out of the animal's reach, and are reached with the player's enter commands.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Sets the local position, so the numbers are relative to the parent given to Obj.
	/// </summary>
	static GameObject At(GameObject o, float x, float y, float z)
	{
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static GameObject Tagged(GameObject o, string tag)
	{
		o.tag = tag;
		return o;
	}

	/// <summary>
	/// Waypoints are children of a new path object under parent, in the order given, placed by
	/// local position; a rider's path hangs under its bus, so its points move with that bus.
	/// </summary>
	static SWS.PathManager Path(string name, GameObject parent, params Vector3[] points)
	{
		GameObject path = Obj(name, parent);
		SWS.PathManager manager = path.AddComponent<SWS.PathManager>();
		manager.waypoints = new Transform[points.Length];
		for (int i = 0; i < points.Length; i++)
			manager.waypoints[i] = At(Obj("waypoint_" + i, path), points[i].x, points[i].y, points[i].z).transform;
		return manager;
	}

	public static void Gameplay()
	{
		GameObject managers = Obj("_Managers");
		// Passing a scene state also adds an AdsManager to _Managers.
		SoundManager sound = Managers(managers, eSceneState.GamePlay_Scene);
		GUIManager gui = managers.AddComponent<GUIManager>();
		managers.AddComponent<GameCompleteScript>().sound1 = sound;
		managers.AddComponent<Constants>();
		managers.AddComponent<EventManager>();
		ObjectiveTextPrint objective = managers.AddComponent<ObjectiveTextPrint>();
		objective.sound = sound;
		MapManager map = managers.AddComponent<MapManager>();
		CameraManager cameras = managers.AddComponent<CameraManager>();
		managers.AddComponent<ToolInput>();

		GameObject fade = Obj("Fade");
		fade.AddComponent<FadeInFadeOutScript>().FadeInFadeOutObj = fade;

		GameObject canvas = Obj("Canvas", null, true, typeof(RectTransform));
		UIController ui = Obj("UIController", canvas).AddComponent<UIController>();
		ui.sound1 = sound;
		GameObject controls = gui._VehicleControls = Ui("VehicleControls", canvas, false);
		ui.race = Ui("race", controls);
		ui.brake = Ui("brake", controls);
		ui.brake_fill_amount = Ui("BrakeFill", controls, false).AddComponent<Image>();
		ui.brake_alert_image = Ui("BrakeAlert", controls, false).AddComponent<Image>();
		gui._steeringWheel = ui.steeringWheel = Ui("SteeringWheel", controls, false);
		gui._steeringButton = ui.buttonSteer = Ui("SteeringButtons", controls);
		ui.gearup = Ui("gearup", controls);
		ui.geardown = Ui("geardown", controls);
		ui.gearNeutral = Ui("gearNeutral", controls);
		ui.d_press = Ui("d_press", controls);
		ui.r_press = Ui("r_press", controls, false);
		ui.OpenDoorBtn = Ui("OpenDoorBtn", controls, false);
		gui._GeneralControls = Ui("GeneralControls", canvas);
		gui._pauseDialoge = Ui("PauseDialog", canvas, false);
		gui._pauseDialoge.AddComponent<Animator>();
		gui._pauseDialoge.AddComponent<UnscaledTimeAnimator>();
		gui._gameCompleteDialoge = Ui("GameCompleteDialog", canvas, false);
		gui._nextLevelButton = Ui("NextLevelButton", gui._gameCompleteDialoge);
		gui._gameFailDialoge = Ui("GameFailDialog", canvas, false);
		gui._timeUpDialoge = Ui("TimeUpDialog", canvas, false);
		gui._objectiveDialoge = Ui("ObjectiveDialog", canvas, false);
		gui._objectiveDialoge_Text = objective.text1 = Label("ObjectiveText", gui._objectiveDialoge);
		gui.closeBtn = Ui("CloseBtn", canvas);
		gui.openBtn = Ui("OpenBtn", canvas);
		gui.EngineOffBtn = Ui("EngineOffBtn", canvas);
		gui.EngineOnBtn = Ui("EngineOnBtn", canvas);
		gui.headLightOnBtn = Ui("HeadLightOnBtn", canvas);
		gui.headLightOffBtn = Ui("HeadLightOffBtn", canvas);
		gui.resetBtn = Ui("ResetBtn", canvas, false);
		gui.touchimage = Ui("TouchImage", canvas);
		gui.cashText = Label("Cash", canvas);
		Text reward = Label("RewardText", canvas, false);
		reward.gameObject.AddComponent<Animation>();
		gui.RewardText = reward.gameObject;
		Image meter = Ui("CollisionMeter", canvas).AddComponent<Image>();
		GameObject crashText = Ui("CollisionText", canvas, false);
		Text fps = Label("FPS", canvas);
		fps.gameObject.AddComponent<FPSDisplay>().txt = fps;
		Text clock = Label("Timer", canvas);
		Timer timer = clock.gameObject.AddComponent<Timer>();
		// The timer is built disabled with 300; the text and time-up object it needs are wired
		// just below.
		timer.enabled = false;
		timer.timer = 300;
		timer.text_object = clock;
		timer.time_up_text = Ui("TimeUpText", canvas, false);

		GameObject rain = Obj("Rain", null, false);
		GameObject snow = Obj("Snow", null, false);
		ArrowLookAt arrow = Obj("Arrow").AddComponent<ArrowLookAt>();

		GameObject vehicleManager = Obj("VehicleManager");
		VehicleManager vehicles = vehicleManager.AddComponent<VehicleManager>();
		vehicles._vehicles = map._vehicles = cameras._vehicles = Obj("Vehicles", vehicleManager);
		// Bus1 and Bus2 are built the same way; their child order under Vehicles is what the
		// choice of busInUse relies on.
		for (int b = 1; b <= 2; b++)
		{
			GameObject bus = Tagged(Obj("Bus" + b, vehicles._vehicles), "Vehicle");
			bus.AddComponent<Rigidbody>();
			bus.AddComponent<CarController>();
			bus.AddComponent<NavMeshObstacle>();
			bus.AddComponent<TrafficHit>();
			GameObject camerasPos = Obj("CamerasPos", bus);
			At(Obj("CamPos0", camerasPos), 0, 3, -10);
			At(Obj("CamPos1", camerasPos), 0, 2, 3);
			At(Obj("CamPos2", camerasPos), 6, 3, 8);
			At(Obj("CamPos3", camerasPos), -6, 3, 0);
			// Trigger 1 is kept for ParkingScript and sits where every rider starts and every
			// rider path begins, (1.5, 0, 3) in bus space.
			GameObject trigger = Tagged(At(Obj("passenger_trigger_1", bus), 1.5f, 0, 3), "PassengerTrigger");
			Tagged(At(Obj("passenger_trigger_2", bus), 1.5f, 0, -3), "PassengerTrigger");
			BusWorking working = bus.AddComponent<BusWorking>();
			working.doors = new[] { Obj("Door1", bus), Obj("Door2", bus) };
			foreach (GameObject door in working.doors)
				door.AddComponent<Animator>();
			working.headLights = Obj("HeadLights", bus, false);
			working.passengers_camera = Obj("PassengersCamera", bus, false);
			working.main_camera = Obj("MainCamera", bus);
			working.main_camera.AddComponent<Camera>();
			working.main_camera.AddComponent<ShakeCamera>();
			Obj("SurfaceSensor", bus).AddComponent<CheckVehicleWithSurface>();
			working.Passengers = Obj("Passengers", bus, false);
			for (int r = 1; r <= 8; r++)
			{
				GameObject rider = At(Obj("rider_" + r, working.Passengers), 1.5f, 0, 3);
				rider.AddComponent<Animator>();
				// Riders start 0.5 apart: rider 1 after 0.5, rider 8 after 4.0.
				rider.AddComponent<PassengerWorking>().Delay = 0.5f * r;
				// Each path steps in to z 3 at the middle, walks back r units, then steps aside,
				// odd riders to -x and even to +x: rider 3 ends at (-0.6, 0, 0), rider 4 at (0.6,
				// 0, -1).
				rider.AddComponent<SWS.splineMove>().pathContainer = Path("path_" + r, working.Passengers,
					new Vector3(1.5f, 0, 3), new Vector3(0, 0, 3), new Vector3(0, 0, 3 - r), new Vector3(r % 2 == 0 ? 0.6f : -0.6f, 0, 3 - r));
			}
			ParkingScript parking = bus.AddComponent<ParkingScript>();
			// Child 0 is rider_1, because each rider is made before its path, so riders and paths
			// alternate under Passengers.
			parking.passenger = working.Passengers.transform.GetChild(0).gameObject;
			parking.passenger_trigger = trigger;
			working.timer_text = timer;
			working.collision_meter = meter;
			working.collision_text = crashText;
			working.rain = rain;
			working.snow = snow;
			working.sound = sound;
		}
		// Needs both buses built. vehicleType 1 picks Bus1, 2 picks Bus2, and 0 or below falls
		// back to Bus1; there is no third child, so it must not exceed 2.
		GameObject busInUse = vehicles._vehicles.transform.GetChild(System.Math.Max(0, (int)Constants.vehicleType - 1)).gameObject;

		GameObject levelManager = Obj("LevelManager");
		// LevelManager must be on the object before Level runs, since every stop fetches it with
		// GetComponent.
		levelManager.AddComponent<LevelManager>().vehicleManage = vehicles;
		for (int n = 1; n <= 11; n++)
			Level(n, levelManager, vehicles, arrow);

		GameObject cameraController = Obj("CameraController");
		GameObject follow = Obj("FollowCamera");
		cameraController.AddComponent<CameraController>().MainCam = follow;
		follow.AddComponent<Camera>();
		UnityStandardAssets.Utility.SmoothFollow smooth = follow.AddComponent<UnityStandardAssets.Utility.SmoothFollow>();
		smooth.vehilce_manager_ref = vehicles;
		// The damping fields are non-public, hence reflection; if one is renamed or made public,
		// GetField gives null and SetValue throws.
		typeof(UnityStandardAssets.Utility.SmoothFollow).GetField("rotationDamping", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(smooth, 3f);
		typeof(UnityStandardAssets.Utility.SmoothFollow).GetField("heightDamping", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(smooth, 2f);
		follow.AddComponent<CameraDefault>();

		Obj("ParkingArrow").AddComponent<ArrowTarget>().levelManager = levelManager;
		map.minimap = Obj("MiniMap").AddComponent<bl_MiniMap>();
		GameObject miniMapCamera = At(Obj("MiniMapCamera"), 0, 100, 0);
		// A pitch of 90 turns the camera's forward from +z to straight down, so from height 100 it
		// looks onto the ground.
		miniMapCamera.transform.localRotation = Quaternion.Euler(90, 0, 0);
		miniMapCamera.AddComponent<Camera>().orthographicSize = 50;
		miniMapCamera.AddComponent<TouchCamera>();

		// Traffic starts on the first waypoint of a world-space rectangle 40 wide and 60 long, x
		// 20 to 60 and z 0 to 60.
		GameObject traffic = Tagged(At(Obj("Traffic"), 20, 0, 0), "traffic");
		traffic.AddComponent<NavMeshAgent>().speed = 5;
		traffic.AddComponent<SWS.navMove>().pathContainer = Path("TrafficPath", null,
			new Vector3(20, 0, 0), new Vector3(20, 0, 60), new Vector3(60, 0, 60), new Vector3(60, 0, 0));
		TrafficWorking trafficWorking = traffic.AddComponent<TrafficWorking>();
		trafficWorking.wheels = new WheelRotation[4];
		for (int i = 0; i < 4; i++)
			trafficWorking.wheels[i] = Obj("Wheel" + (i + 1), traffic).AddComponent<WheelRotation>();
		traffic.AddComponent<TrafficHit>();

		Obj("Signal").AddComponent<SignalBlinking>();
		Tagged(Obj("Ground"), "earth");
		Tagged(At(Obj("Roadside"), -8, 0, 0), "leftside");

		// 40 units ahead of the bus; Player needs the bus chosen above, so busInUse is picked
		// before this.
		GameObject animal = Tagged(At(Obj("Animal"), 0, 0, 40), "Flesh");
		animal.AddComponent<Animator>();
		animal.AddComponent<NavMeshAgent>();
		animal.AddComponent<AudioSource>().enabled = false;
		AnimalsWorking animalsWorking = animal.AddComponent<AnimalsWorking>();
		animalsWorking.isRun = true;
		animalsWorking.Player = busInUse;
		GameObject areas = Tagged(At(Obj("Areas"), 0, 0, -200), "wolfarea");
		Tagged(Obj("WolfArea", areas), "wolfarea").AddComponent<DangerCheckPointsInfo>();
		At(Obj("Jeep"), 200, 0, 0).AddComponent<SafariJeepWorking>();
		At(Obj("Hunter"), 0, 0, -100).AddComponent<FpsPlayer_GamePlayTask>().OpenDoorBtn = ui.OpenDoorBtn;
	}

	/// <summary>Level n: one stop on Level1, two on Level2-4, three on Level5-11, and the final parking.</summary>
	static void Level(int n, GameObject levelManager, VehicleManager vehicles, ArrowLookAt arrow)
	{
		// Levels are built inactive, so the behaviours added under them are not enabled until a
		// level is activated.
		GameObject level = Obj("Level" + n, levelManager, false);
		GameObject rewards = Obj("Parking", level);
		// Stop k lies at x = -100k: level 5 has stops at -100, -200 and -300 and its final parking
		// at -400.
		int stops = n == 1 ? 1 : n <= 4 ? 2 : 3;
		for (int k = 1; k <= stops; k++)
		{
			float x = -100 * k;
			GameObject stop = At(Obj("parking_" + k, level), x, 0, 0);
			AwesomeParking awesome = stop.AddComponent<AwesomeParking>();
			awesome.level_manager_ref = levelManager.GetComponent<LevelManager>();
			awesome.vehicle_manager_ref = vehicles;
			awesome.arrow_look_at_ref = arrow;
			// Only the first stop shows on the minimap and as a sprite at the start.
			stop.AddComponent<bl_MiniMapItem>().enabled = k == 1;
			stop.AddComponent<SpriteRenderer>().enabled = k == 1;
			At(Obj(k == 1 ? "parking_pos" : "parking_pos_" + k, level), x, 0, 4);
			// Passengers are numbered on across stops, three each: stop 1 has 1-3, stop 2 has 4-6.
			// They stand 6 units past the stop at z = p % 3 * 2, so 2, 4, 0.
			for (int p = 3 * k - 2; p <= 3 * k; p++)
			{
				GameObject passenger = At(Obj("passenger_" + p, level), x + 6, 0, p % 3 * 2);
				passenger.AddComponent<Animator>();
				CriminalTrigger criminal = passenger.AddComponent<CriminalTrigger>();
				criminal.vehilce_manager_ref = vehicles;
				criminal.ref_arrow_look_at = arrow;
				criminal.ref_level_manager = awesome.level_manager_ref;
			}
			Tagged(At(Obj("reward_" + k, rewards), x, 0, -10), "Parking");
			Tagged(At(Obj("checkpoint_" + k, level), x + 20, 0, 0), "checkpoint");
		}
		// One step past the last stop, and inactive at the start.
		Tagged(At(Obj("final_parking", level, false), -100 * (stops + 1), 0, 0), "finalparking");
	}
}
