using UnityEngine;
using Xunit;

public class MendTests
{
	static bool Shown(string control) { return Play.Find("Canvas").transform.Find("VehicleControls").Find(control).gameObject.activeSelf; }

	[Fact]
	public void TheSteeringModeChosenOnTheControlsScreenStartsTheLevelsCycle()
	{
		Play.Start("UnLockedLevels=1");
		Play.Run("send MainMenu PlayBtnClicked", "send PaintShop Play", "send ControlsSelection Buttons", "send ControlsSelection Play",
			"send ModeSelection Next", "send LevelSelection SelectLevel 1", "send LevelSelection Next", "send UIController SwitchControls");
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
		Assert.Contains("sound: gamecompleteclip", Play.Run("enter Bus1 final_parking", "wait 8"));
		Play.Run("send UIController RestartbtnGameCompleteClicked");
		Assert.Equal(11, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Play.Find("Level11"));
	}

	[Fact]
	public void StartingALevelShowsTheSavedCashWithoutAddingToIt()
	{
		Play.Start("score=1000", "UnLockedLevels=1");
		Play.ToLevel(1);
		Assert.Equal(1000, PlayerPrefs.GetInt("score"));
		Assert.Equal("1000", Play.Find("Cash").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void ILikeItOpensTheGamesStorePage()
	{
		Play.Start();
		Assert.Contains("open url: http://play.google.com/store/apps/details?id=com.example.publicBusTransport", Play.Run("send RateUs ILikeIt"));
	}
}
