/*
 * Plays scripted sessions of the bus game through Play, which seeds player prefs, loads a level
 * and runs text commands: send a message, wait seconds, enter, exit, hit or leave contacts, touch
 * and axis input. Each command batch returns a log, which tests search for sound and ad lines. The
 * helpers look objects up by name on every use, so after a reload they reach the new objects.
 * Every test begins with Play.Start, and tests that read static fields such as
 * GameConstants.LevelFailed or ToolInput's flags reset them first.
 */
using Xunit;
using UnityEngine;
using UnityEngine.UI;

public class GameplayTests
{
	/// <summary>
	/// Closing the objective dialog is the step after which the boarding test sees time scale 1 and
	/// the doors opening.
	/// </summary>
	const string Ok = "send UIController ObjectiveDialoge_OK_Btn";

	static GameObject F(string name) { return Play.Find(name); }
	/// <summary>
	/// A missing object makes Play.Find give null (tests assert Null on F), so C then throws a
	/// NullReferenceException rather than returning null.
	/// </summary>
	static T C<T>(string name) where T : class { return Play.Find(name).GetComponent<T>(); }
	static GUIManager Gui { get { return C<GUIManager>("_Managers"); } }
	static BusWorking Bus { get { return C<BusWorking>("Bus1"); } }
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	/// <summary>
	/// The stub Animator reads an unset name as false, so "never set" and "set to false" look alike
	/// here.
	/// </summary>
	static bool Anim(GameObject o, string name) { return o.GetComponent<Animator>().GetBool(name); }
	static string Reward { get { return Gui.RewardText.GetComponent<Text>().text; } }

	// Stop k: the bus wholly inside parking_k (four contacts), then the stop's last passenger boards.
	internal static string[] Stop(int k)
	{
		// The four identical entries are needed because three are not enough: in the stop test the
		// bus snaps into the bay only on the fourth.
		string enter = "enter parking_" + k + " Bus1";
		// The last passenger of stop k is number 3k, for example passenger_6 at stop 2. The 1.1 s
		// wait outlasts the 1 s after boarding before the next target appears, which the stop test
		// traces as 0.9 s absent and 1.0 s present.
		return new[] { enter, enter, enter, enter, "enter passenger_" + 3 * k + " passenger_trigger_1", "wait 1.1" };
	}

	static string[] Seat(int from, int to)
	{
		// The range is inclusive, so Seat(1, 7) gives seven commands for rider_1 to rider_7; from
		// greater than to would make a negative array size and throw.
		string[] commands = new string[to - from + 1];
		for (int r = from; r <= to; r++)
			commands[r - from] = "send rider_" + r + " Sit 90";
		return commands;
	}

	/// <summary>
	/// Compares the transform's forward (rotation times +z) with the unit vector to the point. A
	/// gap under 0.01 means an angle under about 0.57 degrees. A point at the transform's own
	/// position gives NaN, so the result is false.
	/// </summary>
	static bool Faces(Transform t, Vector3 point)
	{
		Vector3 way = point - t.position;
		return Vector3.Distance(t.rotation * Vector3.forward, way / way.magnitude) < 0.01f;
	}

	[Fact]
	public void LevelStartTypesTheObjectiveFrozenAndUsesTheChosenBus()
	{
		// With vehicleno 2 and Type2Vehicle0Lock at 1, the level spawns Bus2 and no Bus1, as the
		// asserts below check.
		Play.Start("UnLockedLevels=7", "vehicleno=2", "Type2Vehicle0Lock=1");
		string log = Play.ToLevel(7);
		Transform levels = F("LevelManager").transform;
		// LevelManager's first eleven children are the level roots in order; for level 7 only
		// index 6 may be active.
		for (int i = 0; i < 11; i++)
			Assert.Equal(i == 6, levels.GetChild(i).gameObject.activeSelf);
		Assert.True(Gui._objectiveDialoge.activeSelf);
		Text objective = C<Text>("ObjectiveText");
		// The objective is typed a letter at a time: one letter right after loading, still one
		// after 0.02 s, two after 0.04 s, and the whole text within 4 s more.
		Assert.Equal("P", objective.text);
		Play.Run("wait 0.02");
		Assert.Equal("P", objective.text);
		Play.Run("wait 0.02");
		Assert.Equal("Pi", objective.text);
		Play.Run("wait 4");
		Assert.Equal("Pick up passengers from Pennsylvania Station and drop them to Fox Hollow Coffee Bus Station.", objective.text);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(F("Fade").GetComponent<GUITexture>());
		// The two null checks are XORed, so exactly one of Rain and Snow must exist.
		Assert.True(F("Rain") == null ^ F("Snow") == null);
		Assert.Contains("ad: hide banner", log);
		Assert.Null(F("Bus1"));
		Transform bus = F("Bus2").transform;
		Assert.Same(bus, C<UnityStandardAssets.Utility.SmoothFollow>("FollowCamera").target);
		// carscript is private, so reflection reads it to show that UIController drives the
		// spawned bus's CarController.
		object car = typeof(UIController).GetField("carscript", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(C<UIController>("UIController"));
		Assert.Same(bus.GetComponent<CarController>(), car);
	}

	[Fact]
	public void BoardingWalksTheRidersInTurnAndTheEighthStartsTheDrive()
	{
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1);
		Assert.Contains("sound: doorOpen", Play.Run(Ok));
		Assert.False(Gui._objectiveDialoge.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Anim(F("Door1"), "door") && Anim(F("Door2"), "door"));
		Assert.NotNull(F("Passengers"));
		GameObject first = F("rider_1"), second = F("rider_2");
		Vector3 at1 = first.transform.position, at2 = second.transform.position;
		// The first rider stands still for at least 0.4 s and starts walking by 0.7 s, while the
		// second has not yet moved, so riders set off one at a time.
		Play.Run("wait 0.4");
		Assert.Equal(at1, first.transform.position);
		Assert.False(Anim(first, "Iswalk"));
		Play.Run("wait 0.3");
		Assert.NotEqual(at1, first.transform.position);
		Assert.True(Anim(first, "Iswalk"));
		Assert.Equal(at2, second.transform.position);
		// Seven seated riders are not enough to hand over the vehicle controls; the eighth is
		// needed.
		Play.Run(Seat(1, 7));
		Play.Run("wait 3");
		Assert.True(Anim(first, "Issit"));
		Assert.Equal(90, first.transform.localEulerAngles.y, 3);
		Assert.False(Gui._VehicleControls.activeSelf);
		Play.Run(Seat(8, 8));
		// The controls and timer come on between 2.4 and 2.6 s after the eighth sits. The door
		// bool is still set at 2.4 s and cleared by 2.6 s.
		Play.Run("wait 2.4");
		Assert.False(Gui._VehicleControls.activeSelf || C<Timer>("Timer").enabled);
		Assert.True(Anim(F("Door1"), "door"));
		Play.Run("wait 0.2");
		Assert.True(Gui._VehicleControls.activeSelf);
		Assert.False(Anim(F("Door1"), "door") || Anim(F("Door2"), "door"));
		Assert.True(C<Timer>("Timer").enabled);
	}

	[Fact]
	public void TheControlsDriveRollOutBrakeReverseSteerSwitchAndLight()
	{
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1, "Buttons");
		Play.Run(Ok);
		CarController car = C<CarController>("Bus1");
		UIController ui = C<UIController>("UIController");
		Play.Run("send UIController AccelerationStart", "wait 1");
		// One second of throttle must give a speed above 3 and move the bus more than 1 along z.
		Assert.True(car.speed > 3 && car.transform.position.z > 1);
		Play.Run("send UIController AccelerationStop", "wait 1");
		float z = car.transform.position.z;
		// After release the bus coasts: speed falls to between 2 and 3.5 yet z keeps growing.
		Assert.True(car.speed > 2 && car.speed < 3.5f);
		Play.Run("wait 0.5");
		Assert.True(car.transform.position.z > z);
		Play.Run("send UIController AccelerationStart", "wait 0.5", "send UIController ApplyBreak true", "wait 1");
		Assert.True(ui.brake_fill_amount.gameObject.activeSelf);
		// After 1 s of braking the gauge reads about half, compared to one decimal place. The
		// alert image shows up only later, between 1 and 2.1 s of braking.
		Assert.Equal(0.5f, ui.brake_fill_amount.fillAmount, 1);
		Assert.False(ui.brake_alert_image.gameObject.activeSelf);
		Play.Run("wait 1.1");
		Assert.True(ui.brake_alert_image.gameObject.activeSelf);
		Play.Run("send UIController RemoveBreak false");
		Assert.False(ui.brake_fill_amount.gameObject.activeSelf);
		// RemoveBreak hides the gauge and resets its fill to exactly 0.
		Assert.Equal(0, ui.brake_fill_amount.fillAmount);
		Play.Run("send UIController AccelerationStop", "wait 2.8");
		Assert.True(ui.brake_alert_image.gameObject.activeSelf);
		Play.Run("wait 0.3");
		// The alert stays up for between 2.8 and 3.1 s after the brake is released.
		Assert.False(ui.brake_alert_image.gameObject.activeSelf);
		Play.Run("send UIController RightSteerBtn", "wait 0.5");
		float yaw = car.transform.eulerAngles.y;
		Assert.True(yaw > 0.5f && yaw < 90);
		Play.Run("send UIController RightSteerUnPress", "send UIController LeftSteer", "wait 1");
		// eulerAngles.y lies in [0, 360), so a value above 270 after 1 s of left steering means a
		// net turn left past the start heading.
		Assert.True(car.transform.eulerAngles.y > 270);
		Play.Run("send UIController LeftSteerUnPress", "send UIController R", "send UIController AccelerationStart", "wait 2");
		Assert.True(ui.r_press.activeSelf && !ui.d_press.activeSelf);
		z = car.transform.position.z;
		Play.Run("wait 0.5");
		// In R with throttle, speed is negative and z shrinks.
		Assert.True(car.speed < 0 && car.transform.position.z < z);
		GUIManager gui = Gui;
		Play.Run("send UIController SwitchControls");
		// SwitchControls cycles through three states: neither control shown, then the wheel only,
		// then the buttons only.
		Assert.False(gui._steeringWheel.activeSelf || gui._steeringButton.activeSelf);
		Play.Run("send UIController SwitchControls");
		Assert.True(gui._steeringWheel.activeSelf && !gui._steeringButton.activeSelf);
		Play.Run("send UIController SwitchControls");
		Assert.True(!gui._steeringWheel.activeSelf && gui._steeringButton.activeSelf);
		string log = Play.Run("send UIController EngineStart true");
		Assert.Contains("sound: busIgnitionSound", log);
		Assert.False(gui.EngineOnBtn.activeSelf || gui.EngineOffBtn.activeSelf);
		Play.Run("send UIController HeadLights true");
		Assert.True(Bus.headLights.activeSelf);
		Play.Run("send UIController HeadLights false");
		Assert.False(Bus.headLights.activeSelf);
	}

	[Fact]
	public void AStopSnapsTheBusBoardsAndLeadsToTheNextTarget()
	{
		Play.Start("UnLockedLevels=1", "vehicleno=2", "Type2Vehicle0Lock=1");
		Play.ToLevel(1);
		Play.Run(Ok, "enter parking_1 Bus2", "enter parking_1 Bus2", "enter parking_1 Bus2");
		BusWorking bus = C<BusWorking>("Bus2");
		// After three contacts the bus has not been snapped yet and still sits at the origin.
		Assert.Equal(Vector3.zero, bus.transform.position);
		Assert.False(bus.passengers_camera.activeSelf);
		Play.Run("enter parking_1 Bus2");
		// The fourth contact snaps the bus onto parking_pos, swaps the cameras, opens the door and
		// makes the rigidbody kinematic.
		Assert.Equal(F("parking_pos").transform.position, bus.transform.position);
		Assert.True(bus.passengers_camera.activeSelf && !bus.main_camera.activeSelf && Anim(F("Door1"), "door"));
		Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
		for (int p = 1; p <= 3; p++)
			Assert.True(Anim(F("passenger_" + p), "Move"));
		Assert.True(Faces(F("passenger_1").transform, F("passenger_trigger_1").transform.position));
		Play.Run("enter passenger_1 passenger_trigger_1");
		Assert.Null(F("passenger_1"));
		// The bus stays locked after the first passenger boards, and passenger_2 never boards in
		// this test. Only passenger_3 unlocks the bus, closes the door and restores the main
		// camera.
		Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
		Play.Run("enter passenger_3 passenger_trigger_1");
		Assert.Null(F("passenger_3"));
		Assert.False(bus.GetComponent<Rigidbody>().isKinematic);
		Assert.True(!Anim(F("Door1"), "door") && Anim(F("Door1"), "doorclose"));
		Assert.True(bus.main_camera.activeSelf && !bus.passengers_camera.activeSelf);
		Assert.Equal("final_parking", C<ArrowLookAt>("Arrow").target.name);
		Play.Run("wait 0.9");
		// The next target, final_parking, shows up between 0.9 and 1.0 s after the last boarding,
		// while parking_1 is removed.
		Assert.Null(F("final_parking"));
		Play.Run("wait 0.1");
		Assert.NotNull(F("final_parking"));
		Assert.Null(F("parking_1"));
		Play.Run("send UIController AccelerationStart", "wait 1");
		Assert.True(bus.transform.position.z > F("parking_pos").transform.position.z + 1);
	}

	[Fact]
	public void RewardsPayPerStopAndTheBusResetsToTheLastCheckpoint()
	{
		Play.Start("UnLockedLevels=2", "score=5000");
		Play.ToLevel(2);
		Play.Run(Ok);
		string log = Play.Run("enter Bus1 reward_1");
		// Reward k pays 1000 times k: reward_1 takes 5000 to 6000 and reward_2 takes 6000 to 8000.
		Assert.Equal(6000, Pref("score"));
		Assert.Equal("+ 1000", Reward);
		Assert.True(Gui.RewardText.activeSelf);
		Assert.Contains("fade: add", log);
		Assert.True(C<Rigidbody>("Bus1").isKinematic);
		Assert.True(Anim(F("rider_1"), "Move"));
		// ReturnControls lifts the kinematic lock that the reward set.
		Play.Run("enter Bus1 reward_2", "send Bus1 ReturnControls");
		Assert.Equal(8000, Pref("score"));
		Assert.Equal("+ 2000", Reward);
		Assert.False(C<Rigidbody>("Bus1").isKinematic);
		Play.Run("enter Bus1 checkpoint_1");
		// The checkpoint is stored in Constants.lastCheckPoint as it is removed, so the reset
		// below still reads its position.
		Assert.Equal("checkpoint_1", Constants.lastCheckPoint.name);
		Assert.Null(F("checkpoint_1"));
		Play.Run("send UIController AccelerationStart", "wait 1", "send UIController AccelerationStop", "enter SurfaceSensor Roadside");
		// Touching Roadside offers the reset button. ResetVehiclePos then puts the bus within 0.2
		// of the checkpoint and hides the button.
		Assert.True(Gui.resetBtn.activeSelf);
		Play.Run("send UIController ResetVehiclePos");
		Assert.True(Vector3.Distance(Constants.lastCheckPoint.transform.position, F("Bus1").transform.position) < 0.2f);
		Assert.False(Gui.resetBtn.activeSelf);
	}

	[Fact]
	public void FinalParkingPaysSwitchesCameraAndCompletesTheLevel()
	{
		Play.Start("UnLockedLevels=1", "score=5000", "cash=100");
		Play.ToLevel(1);
		Play.Run(Ok);
		Play.Run(Seat(1, 8));
		Play.Run("wait 2.6");
		Play.Run(Stop(1));
		Assert.True(Gui._VehicleControls.activeSelf);
		// Final parking takes the controls away, pays 1000 here, and switches to the CamPos2 view
		// with CamPos1 and FollowCamera gone.
		Play.Run("enter Bus1 final_parking");
		Assert.False(Gui._VehicleControls.activeSelf);
		Assert.Equal(6000, Pref("score"));
		Assert.Equal("+ 1000", Reward);
		Assert.True(F("CamPos2") && !F("CamPos1") && !F("FollowCamera"));
		Assert.True(Anim(F("rider_1"), "Isstand") && Anim(F("rider_8"), "Isstand"));
		Play.Run("wait 7.9");
		// The completion dialog appears between 7.9 and 8.0 s after final parking. At that point
		// cash grows by 500 (100 to 600) and level 2 is unlocked and chosen.
		Assert.False(Gui._gameCompleteDialoge.activeSelf);
		string log = Play.Run("wait 0.1");
		Assert.True(Gui._gameCompleteDialoge.activeSelf);
		Assert.Equal(600, Pref("cash"));
		Assert.Equal(2, Pref("UnLockedLevels"));
		Assert.Equal(2, Pref("LevelNo"));
		Assert.Contains("sound: gamecompleteclip", log);
		Assert.Contains("ad: interstitial 3", log);
		Play.Run("wait 6.9");
		// Time scale stays 1 until 14.9 s after parking and is 0 by 15.0 s, about 7 s after the
		// dialog.
		Assert.Equal(1, Time.timeScale);
		Play.Run("wait 0.1");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void AfterCompletionReplayGoOnOrLeave()
	{
		string[] finish = { "enter Bus1 final_parking", "wait 8" };
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1);
		Play.Run(Ok);
		Play.Run(Stop(1));
		Play.Run(finish);
		Play.Run("send UIController RestartbtnGameCompleteClicked");
		// Restart sets LevelNo back to 1, although completing level 1 had moved it to 2.
		Assert.Equal(1, Pref("LevelNo"));
		Assert.NotNull(F("Level1"));
		Assert.False(Gui._gameCompleteDialoge.activeSelf);
		Play.Run(Ok);
		Play.Run(Stop(1));
		Play.Run(finish);
		Play.Run("send UIController NextLevelBtnClicked");
		Assert.NotNull(F("Level2"));
		Play.Run("send UIController MainMenubtnClicked");
		Assert.Equal(0, Application.loadedLevel);
		Play.Run("send MainMenu PlayBtnClicked", "send PaintShop Play", "send ControlsSelection Play", "send ModeSelection FreeMode", "send ModeSelection Next");
		// The FreeMode menu path leads to Level11, which has no ParkingArrow.
		Assert.NotNull(F("Level11"));
		Assert.Null(F("ParkingArrow"));
	}

	[Fact]
	public void CrashesCostAQuarterAndTheFourthFailsTheLevel()
	{
		Play.Start("UnLockedLevels=1", "score=5000");
		Play.ToLevel(1);
		Play.Run(Ok);
		Image meter = C<Image>("CollisionMeter");
		ShakeCamera shake = Bus.main_camera.GetComponent<ShakeCamera>();
		for (int crash = 1; crash <= 3; crash++)
		{
			// shakeDuration is zeroed before each hit, so the 0.5 checked below comes from that
			// hit alone.
			shake.shakeDuration = 0;
			string log = Play.Run("hit Bus1 Traffic");
			Assert.Contains("sound: collision", log);
			Assert.Contains("sound: peopleScream", log);
			// Each counted hit takes 0.25 off the meter and 200 off the score while the popup
			// shows "-100". After the third hit the meter reads 0.25 and the score 4400.
			Assert.Equal(1 - 0.25f * crash, meter.fillAmount, 3);
			Assert.Equal(5000 - 200 * crash, Pref("score"));
			Assert.Equal("-100", Reward);
			Assert.Equal(0.5f, shake.shakeDuration);
			Assert.False(Gui._gameFailDialoge.activeSelf);
			// Waiting 5 s is needed: the last test shows a hit 4.9 s after another counts nothing.
			Play.Run("wait 5");
		}
		string last = Play.Run("hit Bus1 Traffic");
		// The fourth hit empties the meter, fails the level and freezes time.
		Assert.Equal(0, meter.fillAmount, 3);
		Assert.True(Gui._gameFailDialoge.activeSelf);
		Assert.True(Bus.collision_text.activeSelf);
		Assert.Contains("sound: gameoverclip", last);
		Assert.Contains("ad: interstitial 3", last);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TheTimerTurnsRedAndFailsTheLevelAtZero()
	{
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1);
		Play.Run(Ok);
		Timer timer = C<Timer>("Timer");
		Text clock = C<Text>("Timer");
		// Setting the timer to 61 and then sending CloseDoor makes the clock show 01:00.
		timer.timer = 61;
		Play.Run("send UIController CloseDoor");
		Assert.Equal("01:00", clock.text);
		Play.Run("wait 30.9");
		Assert.Equal("00:30", clock.text);
		// The clock moves from 00:30 to 00:29 and turns red between 30.9 and 31 s after the door
		// closes.
		Assert.NotEqual(Color.red, clock.color);
		Play.Run("wait 0.1");
		Assert.Equal("00:29", clock.text);
		Assert.Equal(Color.red, clock.color);
		Assert.False(Gui._gameFailDialoge.activeSelf);
		string log = Play.Run("wait 30");
		// When the count reaches zero the level fails, time stops and the time-up text shows.
		Assert.Equal("00:00", clock.text);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Gui._gameFailDialoge.activeSelf);
		Assert.True(timer.time_up_text.activeSelf);
		Assert.Contains("sound: gameoverclip", log);
	}

	[Fact]
	public void PauseStopsTimeResumesRestartsAndLeaves()
	{
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1);
		Play.Run(Ok);
		Play.Run("send UIController pausebtnClicked");
		Assert.True(Gui._pauseDialoge.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Play.Run("send UIController ResumebtnClicked");
		Assert.False(Gui._pauseDialoge.activeSelf);
		Assert.Equal(1, Time.timeScale);
		GameObject before = F("Bus1");
		Play.Run("send UIController pausebtnClicked");
		// Restarting from pause shows interstitial 2 and reloads scene 5 with a new Bus1 and the
		// objective dialog shown again.
		Assert.Contains("ad: interstitial 2", Play.Run("send UIController PauseRestartbtnClicked"));
		Assert.Equal(5, Application.loadedLevel);
		Assert.NotSame(before, F("Bus1"));
		Assert.True(Gui._objectiveDialoge.activeSelf);
		Play.Run(Ok, "send UIController pausebtnClicked");
		Assert.Contains("ad: interstitial 2", Play.Run("send UIController PauseMainMenubtnClicked"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(F("MainMenu"));
		// Leaving to the menu puts time scale back to 1 after the pause had set it to 0.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TrafficDrivesStopsForTheBusAndRecordsAHit()
	{
		// The flag is static and reset here, so only the hit at the end can set it.
		GameConstants.LevelFailed = false;
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1);
		Play.Run(Ok, "wait 1");
		Transform traffic = F("Traffic").transform;
		UnityEngine.AI.NavMeshAgent agent = traffic.GetComponent<UnityEngine.AI.NavMeshAgent>();
		Assert.True(traffic.position.z > 3);
		Play.Run("enter Traffic Bus1");
		Vector3 at = traffic.position;
		Play.Run("wait 1");
		Assert.Equal(0, agent.speed);
		// While Bus1 is in the traffic's sensor, agent speed is 0, the car holds its place and
		// every wheel script is disabled.
		Assert.Equal(at, traffic.position);
		WheelRotation[] wheels = traffic.GetComponent<TrafficWorking>().wheels;
		Assert.True(System.Array.TrueForAll(wheels, w => !w.enabled));
		Play.Run("exit Traffic Bus1", "wait 1");
		Assert.Equal(5, agent.speed);
		// On exit, speed goes back to 5. The stub agent moves straight at that speed, so 1 s
		// covers up to 5 units, more than the 3 checked.
		Assert.True(traffic.position.z > at.z + 3);
		Assert.True(System.Array.TrueForAll(wheels, w => w.enabled));
		Play.Run("hit Traffic Bus1");
		Assert.True(GameConstants.LevelFailed);
	}

	[Fact]
	public void CamerasFollowCycleSwapPanZoomAndOrbit()
	{
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1);
		Play.Run(Ok, "send UIController AccelerationStart", "wait 1");
		Transform follow = F("FollowCamera").transform, bus = F("Bus1").transform;
		// The follow camera trails 10 behind the bus along z.
		Assert.Equal(bus.position.z - 10, follow.position.z, 2);
		Assert.True(Faces(follow, F("CamerasPos").transform.position));
		Play.Run("send UIController AccelerationStop");
		UnityStandardAssets.Utility.SmoothFollow smooth = follow.GetComponent<UnityStandardAssets.Utility.SmoothFollow>();
		string[] views = { "CamPos1", "CamPos2", "CamPos3", "CamPos0", "CamPos0" };
		float[] distances = { 1, 5, 5, 10, 10 };
		for (int i = 0; i < 5; i++)
		{
			Play.Run("send CameraController ChangeCam");
			// ChangeCam steps through CamPos1, CamPos2, CamPos3 and CamPos0, and a fifth press
			// stays on CamPos0. Each view has the distance listed, with height 3 throughout.
			Assert.Equal(views[i], smooth.target.name);
			Assert.Equal(distances[i], smooth.distance);
		}
		Assert.Equal(3, smooth.height);
		Play.Run("send UIController CloseDoor");
		Assert.NotNull(F("CamPos1"));
		// CloseDoor toggles between the CamPos1 view and the follow camera.
		Assert.Null(F("FollowCamera"));
		Play.Run("send UIController CloseDoor");
		Assert.Null(F("CamPos1"));
		Assert.NotNull(F("FollowCamera"));
		Transform map = F("MiniMapCamera").transform;
		Camera camera = map.GetComponent<Camera>();
		Play.Run("touch 100 100", "touch 200 100");
		// A 100 px drag moves the map camera 100 times 2·50/720 units (about 13.89) against the
		// drag. That is one pixel's world size for an orthographic size of 50 on the stub's 720 px
		// high screen.
		Assert.Equal(-100 * 50 / 720f * 2, map.position.x, 3);
		Play.Run("touch 200 100 400 100", "touch 100 100 500 100");
		// Spreading the fingers from 200 to 400 px apart doubles their spacing and halves the size
		// from 50 to 25.
		Assert.Equal(25, camera.orthographicSize, 3);
		Vector3 up = map.rotation * new Vector3(0, 1, 0);
		Play.Run("touch 100 100 300 300", "touch");
		Vector3 turned = map.rotation * new Vector3(0, 1, 0);
		// The finger pair turns from horizontal, (100,100) to (500,100), to 45 degrees, (100,100)
		// to (300,300). The map's up vector turns by the same angle, and cos 45° is 0.7071.
		Assert.Equal(0.7071f, up.x * turned.x + up.y * turned.y + up.z * turned.z, 3);
		Play.Run("send UIController MainMenubtnClicked", "send MainMenu PlayBtnClicked", "axis Mouse X 1");
		Transform shop = F("ShopCamera").transform;
		// An axis value of 1 on Mouse X orbits the shop camera to yaw 12 while it keeps a distance
		// of 5 from Vehicles.
		Assert.Equal(12, shop.eulerAngles.y, 2);
		Assert.Equal(5, Vector3.Distance(shop.position, F("Vehicles").transform.position), 3);
	}

	[Fact]
	public void SmallerPartsAndThoseLeftFromAnEarlierGame()
	{
		// These static fields outlive the previous test, so they are reset before starting.
		ArrowTarget.SetTarget(null);
		ToolInput.drillbtnPress = ToolInput.cutterbtnPress = false;
		Play.Start("UnLockedLevels=1", "DeathCount=2");
		Play.ToLevel(1);
		Assert.Equal(2, DataManager.DeathCount);
		DataManager.DeathCount = 3;
		// Setting DataManager.DeathCount writes straight through to the pref.
		Assert.Equal(3, Pref("DeathCount"));
		Play.Run("wait 0.04");
		Assert.True(Faces(F("ParkingArrow").transform, F("reward_1").transform.position));
		Play.Run("send _Managers CutterButtonPress", "send _Managers DrillButtonPress");
		Assert.True(ToolInput.cutterbtnPress && ToolInput.drillbtnPress);
		Play.Run("send _Managers CutterButtonRelease", "send _Managers DrillButtonRelease");
		Assert.False(ToolInput.cutterbtnPress || ToolInput.drillbtnPress);
		Play.Run(Ok, "wait 0.6");
		// Signal blinks: absent at 0.6 s after Ok, present at 0.8 s and gone again at 1.5 s.
		Assert.Null(F("Signal"));
		Play.Run("wait 0.2");
		Assert.NotNull(F("Signal"));
		Play.Run("wait 0.7");
		Assert.Null(F("Signal"));
		Play.Run("wait 2");
		// The text pairs a 20 ms frame with 1000 / 20 = 50 fps.
		Assert.Equal("20.0 ms (50 fps)", C<Text>("FPS").text);

		Transform animal = F("Animal").transform;
		Play.Run("send UIController AccelerationStart", "wait 2");
		Assert.Equal(40, animal.position.z);
		Play.Run("wait 1.5");
		// The animal holds z 40 for the first 2 s of driving, then moves toward the bus. It starts
		// attacking between 3.5 and 4.5 s, and the attack fails the level.
		Assert.True(animal.position.z < 40);
		Assert.False(Anim(animal.gameObject, "IsAttack"));
		Play.Run("wait 1");
		Assert.True(Anim(animal.gameObject, "IsAttack"));
		Assert.True(Gui._gameFailDialoge.activeSelf);

		Play.Run("send UIController AccelerationStop", "enter WolfArea Bus1", "wait 5");
		Assert.Null(F("Areas"));
		Assert.Equal(0, Time.timeScale);
		// Entering WolfArea removes Areas within 5 s, freezes time and types the warning into the
		// objective text.
		Assert.Equal("You are entering Wolves Area. You should get off the vehicle if your hunt target is wolf, and prepare yourself!", C<Text>("ObjectiveText").text);
		Play.Run(Ok, "enter Jeep reward_1", "wait 2");
		Assert.Equal("Get off the jeep for hunting", C<Text>("ObjectiveText").text);
		GameObject door = C<UIController>("UIController").OpenDoorBtn;
		Play.Run("hit Hunter Bus1");
		Assert.True(door.activeSelf);
		Play.Run("leave Hunter Bus1");
		// The door button shows while Hunter touches Bus1 and hides when it leaves.
		Assert.False(door.activeSelf);
	}

	[Fact]
	public void Levels2To4EndAfterTheSecondStopAndLevels5To10AfterTheThird()
	{
		foreach (int n in new[] { 2, 4, 5, 10 })
		{
			Play.Start("UnLockedLevels=10");
			Play.ToLevel(n);
			Play.Run(Ok);
			// Levels below 5 have two stops and the rest three: n = 4 gives 2 and n = 5 gives 3.
			int stops = n < 5 ? 2 : 3;
			for (int k = 1; k <= stops; k++)
			{
				Assert.Null(F("final_parking"));
				Play.Run(Stop(k));
				Assert.Null(F("parking_" + k));
				GameObject next = k < stops ? F("parking_" + (k + 1)) : F("final_parking");
				Assert.Same(next.transform, C<ArrowLookAt>("Arrow").target);
				// A next target with a minimap item must have that item and its sprite enabled.
				Assert.True(next.GetComponent<bl_MiniMapItem>() == null || next.GetComponent<bl_MiniMapItem>().enabled && next.GetComponent<SpriteRenderer>().enabled);
			}
		}
	}

	[Fact]
	public void FinalRewardGrowsWithStopsAndLevelAndOnlyTheTopLevelUnlocks()
	{
		Play.Start("UnLockedLevels=5", "score=0");
		Play.ToLevel(3);
		Play.Run(Ok);
		Play.Run(Stop(1));
		Play.Run(Stop(2));
		Play.Run("enter Bus1 final_parking", "wait 8");
		Assert.Equal(2000, Pref("score"));
		// Completing level 3 with 5 unlocked pays 2000 from a score of 0. It keeps UnLockedLevels
		// at 5, moves LevelNo to 4 and shows the next-level button.
		Assert.Equal(5, Pref("UnLockedLevels"));
		Assert.Equal(4, Pref("LevelNo"));
		Assert.True(Gui._nextLevelButton.activeSelf);

		Play.Start("UnLockedLevels=10", "score=0");
		Play.ToLevel(10);
		Play.Run(Ok, "enter Bus1 reward_1", "enter Bus1 reward_2", "enter Bus1 reward_3");
		// The three rewards pay 1000 + 2000 + 3000 = 6000.
		Assert.Equal(6000, Pref("score"));
		for (int k = 1; k <= 3; k++)
			Play.Run(Stop(k));
		Play.Run("enter Bus1 final_parking", "wait 8");
		Assert.Equal("+ 16000", Reward);
		// Final parking on level 10 pays 16000, so 6000 + 16000 = 22000. It unlocks and chooses 11
		// and hides the next-level button.
		Assert.Equal(22000, Pref("score"));
		Assert.Equal(11, Pref("UnLockedLevels"));
		Assert.Equal(11, Pref("LevelNo"));
		Assert.False(Gui._nextLevelButton.activeSelf);
		GameObject bus = F("Bus1");
		Play.Run("send UIController NextLevelBtnClicked", "wait 0.1");
		// NextLevelBtnClicked after level 10 reloads nothing, so the same Bus1 remains.
		Assert.Same(bus, F("Bus1"));
	}

	[Fact]
	public void ACrashWithin5SecondsOrWithTheGroundCountsNothing()
	{
		Play.Start("UnLockedLevels=1", "score=5000");
		Play.ToLevel(1);
		Play.Run(Ok, "hit Bus1 Traffic", "wait 4.9");
		Image meter = C<Image>("CollisionMeter");
		Assert.DoesNotContain("sound: collision", Play.Run("hit Bus1 Traffic"));
		Play.Run("wait 0.1");
		Assert.DoesNotContain("sound: collision", Play.Run("hit Bus1 Ground"));
		Assert.Equal(0.75f, meter.fillAmount, 3);
		Assert.Equal(4800, Pref("score"));
		// The first hit counted and the second, 4.9 s later, did not; the hit with Ground counts
		// nothing even after 5 s. The next Traffic hit counts again and brings the meter to 0.5
		// and the score to 4600.
		Assert.Equal(1, BusWorking.collision_counter);
		Assert.Contains("sound: collision", Play.Run("hit Bus1 Traffic"));
		Assert.Equal(0.5f, meter.fillAmount, 3);
		Assert.Equal(4600, Pref("score"));
	}
}
