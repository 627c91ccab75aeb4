/*
 * Each test starts a fresh game from preset prefs, reaches level 1 through Play.ToLevel where
 * needed, then sends UI commands and checks visible controls, saved prefs, printed output or
 * camera transforms.
 */
using UnityEngine;
using Xunit;

public class MendTests
{
	/// <summary>
	/// Reads activeSelf of a child of Canvas/VehicleControls; a missing Canvas or child throws
	/// instead of giving false.
	/// </summary>
	static bool Shown(string control) { return Play.Find("Canvas").transform.Find("VehicleControls").Find(control).gameObject.activeSelf; }

	[Fact]
	public void TheSteeringModeChosenOnTheControlsScreenStartsTheLevelsCycle()
	{
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1, "Buttons");
		Play.Run("send UIController SwitchControls");
		// From Buttons the switch hides both the wheel and the buttons, so the next mode in the
		// cycle shows neither.
		Assert.False(Shown("SteeringWheel"));
		Assert.False(Shown("SteeringButtons"));
	}

	[Fact]
	public void RestartAfterCompletingTheFreeModeLevelReplaysIt()
	{
		Play.Start();
		Play.Run("send MainMenu PlayBtnClicked", "send PaintShop Play", "send ControlsSelection Play", "send ModeSelection FreeMode", "send ModeSelection Next");
		for (int k = 1; k <= 3; k++)
			Play.Run(GameplayTests.Stop(k));
		// The game-complete sound must be printed within 8 seconds of the bus entering its final
		// parking.
		Assert.Contains("sound: gamecompleteclip", Play.Run("enter Bus1 final_parking", "wait 8"));
		Play.Run("send UIController RestartbtnGameCompleteClicked");
		// 11 is the level number free mode stores, so a restart must keep it and load Level11
		// again.
		Assert.Equal(11, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Play.Find("Level11"));
	}

	[Fact]
	public void StartingALevelShowsTheSavedCashWithoutAddingToIt()
	{
		Play.Start("score=1000", "UnLockedLevels=1");
		Play.ToLevel(1);
		// Both the saved score and the Cash label must still read the preset 1000 once the level
		// has started.
		Assert.Equal(1000, PlayerPrefs.GetInt("score"));
		Assert.Equal("1000", Play.Find("Cash").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void ILikeItOpensTheGamesStorePage()
	{
		Play.Start();
		Assert.Contains("open url: http://play.google.com/store/apps/details?id=com.example.publicBusTransport", Play.Run("send RateUs ILikeIt"));
	}

	[Fact]
	public void AfterTiltTheNextSwitchGivesTheWheel()
	{
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1, "Tilt");
		Play.Run("send UIController SwitchControls");
		Assert.True(Shown("SteeringWheel"));
	}

	[Fact]
	public void TheLevelOpensWithTheChosenSteeringControl()
	{
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1, "Steering");
		Play.Run("send UIController ObjectiveDialoge_OK_Btn");
		Assert.True(Shown("SteeringWheel"));
		Assert.False(Shown("SteeringButtons"));
	}

	[Fact]
	public void EachCameraViewEndsWhereSmoothFollowPutsIt()
	{
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1);
		Play.Run("send UIController ObjectiveDialoge_OK_Btn");
		Transform follow = Play.Find("FollowCamera").transform, bus = Play.Find("Bus1").transform;
		Vector3 ahead = bus.rotation * Vector3.forward;
		string[] views = { "CamPos1", "CamPos2", "CamPos3", "CamPos0" };
		float[] behind = { 1, 5, 5, -10 }, above = { 0.2f, 1, 1, 4 };
		for (int i = 0; i < 4; i++)
		{
			Play.Run("send CameraController ChangeCam", "wait 5");
			// Each expected point is the named anchor moved back along the bus's forward axis and
			// raised; CamPos1 gives 1 unit back and 0.2 up, while CamPos0's -10 puts it 10 units
			// ahead and 4 up.
			Vector3 expected = bus.Find("CamerasPos").Find(views[i]).position - ahead * behind[i] + new Vector3(0, above[i], 0);
			Assert.True(Vector3.Distance(expected, follow.position) < 0.05f, views[i] + " " + follow.position);
		}
		Vector3 facing = follow.rotation * Vector3.forward;
		// A horizontal dot product with the bus's forward below -0.9 means the last view looks
		// back against the bus's heading.
		Assert.True(facing.x * ahead.x + facing.z * ahead.z < -0.9f);
	}

	[Fact]
	public void TheCameraIsBackInPlaceAfterACrashShakesIt()
	{
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1);
		Play.Run("send UIController ObjectiveDialoge_OK_Btn");
		Play.Run(GameplayTests.Stop(1));
		Transform camera = Play.Find("MainCamera").transform;
		Vector3 resting = camera.localPosition;
		Play.Run("hit Bus1 Traffic", "wait 10");
		// Exact equality: after 10 seconds the shake must restore the camera's local position
		// precisely, not just nearby.
		Assert.Equal(resting, camera.localPosition);
	}
}
