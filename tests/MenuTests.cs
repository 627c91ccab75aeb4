/*
 * Walks the menu flow scene by scene: main menu, paint shop, controls selection (scene 2), mode
 * selection (scene 3), level selection (scene 4) and gameplay (scene 5). Each test starts a fresh
 * game, sends button commands in the order a player would press them, and checks the objects
 * present, PlayerPrefs values, Application.loadedLevel and the ad, link and quit lines the game
 * prints.
 */
using Xunit;
using UnityEngine;
using UnityEngine.UI;

public class MenuTests
{
	[Fact]
	public void MainMenuBlinksAsksForAdsAndLinks()
	{
		// Play.Start returns the startup output, which must request banner 0.
		Assert.Contains("ad: banner 0", Play.Start());
		Assert.NotNull(Play.Find("LedOn"));
		// LedOn stays up until just under one second, is gone at exactly one second and is back
		// one second after that.
		Play.Run("wait 0.98");
		Assert.NotNull(Play.Find("LedOn"));
		Play.Run("wait 0.02");
		Assert.Null(Play.Find("LedOn"));
		Play.Run("wait 1");
		Assert.NotNull(Play.Find("LedOn"));

		// The first Escape opens the exit dialog with interstitial 0; a second Escape while it is
		// open prints no ad line at all.
		Assert.Contains("ad: interstitial 0", Play.Run("key Escape"));
		Assert.NotNull(Play.Find("ExitDialog"));
		Assert.DoesNotContain("ad:", Play.Run("key Escape"));
		Play.Run("send MainMenu Exit_No");
		Assert.Null(Play.Find("ExitDialog"));

		Assert.Contains("open url: http://play.google.com/store/apps/details?id=com.example.publicBusTransport", Play.Run("send MainMenu RateBtnClicked"));
		Assert.Contains("open url: https://play.google.com/store/apps/developer?id=ZenneBex+Apps", Play.Run("send MainMenu MorefunBtnClicked"));

		Play.Run("send MainMenu PlayBtnClicked");
		Assert.NotNull(Play.Find("PaintShop"));

		Play.Start();
		Assert.Contains("quit", Play.Run("send MainMenu Exit_Yes"));
		// Once the game has quit, Program.Run reports false for any further command.
		Assert.False(Program.Run("wait 0.02"));
	}

	[Fact]
	public void VehicleSelectionBrowsesBuysAndLeaves()
	{
		Play.Start();
		Play.Run("send MainMenu PlayBtnClicked");
		PaintShopScript shop = Play.Find("PaintShop").GetComponent<PaintShopScript>();
		Text price = Play.Find("Price").GetComponent<Text>();
		// With no score preset, the game starts with 1000 cash.
		Assert.Equal(1000, PlayerPrefs.GetInt("score"));
		Assert.Equal("1000", Play.Find("Cash").GetComponent<Text>().text);

		// Skins 0 and 1 use bus1, skins 2 and 3 use bus2, and only skin 0 starts unlocked.
		string[] prices = { "0", "2000", "3000", "5000" };
		for (int i = 0; i < 4; i++)
		{
			if (i > 0)
				Play.Run("send PaintShop Right");
			Assert.Equal(prices[i], price.text);
			Assert.Equal(i > 0, shop.Lock.activeSelf);
			Assert.Equal(i < 2, shop.bus1.gameObject.activeSelf);
			Assert.Equal(i >= 2, shop.bus2.gameObject.activeSelf);
		}
		// Right on the last skin does not wrap around; the price stays 5000.
		Play.Run("send PaintShop Right");
		Assert.Equal("5000", price.text);
		Play.Run("send PaintShop Left");
		Assert.Equal("3000", price.text);
		Play.Run("send PaintShop TextureChooser 0");
		Assert.Equal("0", price.text);
		Assert.True(shop.bus1.gameObject.activeSelf);

		// With 4000 cash, Play on locked skin 1 must leave the shop open; buying it costs 2000,
		// unlocks it through Type1Vehicle1Lock and leaves 2000.
		Play.Start("score=4000");
		Play.Run("send MainMenu PlayBtnClicked", "send PaintShop TextureChooser 1", "send PaintShop Play");
		Assert.NotNull(Play.Find("PaintShop"));
		Play.Run("send PaintShop BuyBus");
		Assert.Null(Play.Find("Lock"));
		Assert.Equal(1, PlayerPrefs.GetInt("Type1Vehicle1Lock"));
		Assert.Equal(2000, PlayerPrefs.GetInt("score"));
		Assert.Equal("2000", Play.Find("Cash").GetComponent<Text>().text);

		// Skin 2 costs 3000, more than the 2000 left, so the purchase is refused and the score is
		// unchanged.
		Play.Run("send PaintShop TextureChooser 2", "send PaintShop BuyBus");
		Assert.NotNull(Play.Find("NotEnoughCash"));
		Assert.NotNull(Play.Find("Lock"));
		Assert.Equal(2000, PlayerPrefs.GetInt("score"));
		Play.Run("send PaintShop BackNotEnoughCash");
		Assert.Null(Play.Find("NotEnoughCash"));

		Play.Run("send PaintShop back");
		Assert.NotNull(Play.Find("MainMenu"));
		// Skin 1 is now unlocked, so Play moves on to the controls scene.
		Play.Run("send MainMenu PlayBtnClicked", "send PaintShop TextureChooser 1", "send PaintShop Play");
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(Play.Find("ControlsSelection"));

		// The shop restores the last chosen skin 3 on reopening, so Left lands on skin 2 at 3000.
		Play.Run("send ControlsSelection Back", "send PaintShop TextureChooser 3", "send PaintShop back", "send MainMenu PlayBtnClicked", "send PaintShop Left");
		Assert.True(Play.Find("PaintShop").GetComponent<PaintShopScript>().bus2.gameObject.activeSelf);
		Assert.Equal("3000", Play.Find("Price").GetComponent<Text>().text);
	}

	[Fact]
	public void ControlsSelectionSetsSteering()
	{
		Play.Start();
		Play.Run("send MainMenu PlayBtnClicked", "send PaintShop TextureChooser 0", "send PaintShop Play");
		Play.Run("send ControlsSelection Steering");
		// Each steering button overwrites the static selectedSteerMode, so the last one pressed
		// wins.
		Assert.Equal(eSteerMode.SteeringWheel, ControllSelection.selectedSteerMode);
		Play.Run("send ControlsSelection Buttons");
		Assert.Equal(eSteerMode.Steering_Button, ControllSelection.selectedSteerMode);
		Play.Run("send ControlsSelection Tilt");
		Assert.Equal(eSteerMode.Steering_Tilt, ControllSelection.selectedSteerMode);
		Play.Run("send ControlsSelection Back");
		Assert.NotNull(Play.Find("PaintShop"));
		Play.Run("send PaintShop Play", "send ControlsSelection Play");
		Assert.Equal(3, Application.loadedLevel);
		Assert.NotNull(Play.Find("ModeSelection"));
	}

	[Fact]
	public void ModeSelectionLeadsToCareerOrFreeMode()
	{
		Play.Start();
		Play.Run("send MainMenu PlayBtnClicked", "send PaintShop TextureChooser 0", "send PaintShop Play", "send ControlsSelection Play");
		Play.Run("send ModeSelection Back");
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(Play.Find("ControlsSelection"));
		Play.Run("send ControlsSelection Play", "send ModeSelection CareerMode", "send ModeSelection Next");
		Assert.Equal(4, Application.loadedLevel);
		Assert.NotNull(Play.Find("LevelSelection"));

		Play.Run("send LevelSelection Back", "send ModeSelection FreeMode");
		// Choosing free mode stores level 11 before Next loads gameplay directly, skipping level
		// selection.
		Assert.Equal(11, PlayerPrefs.GetInt("LevelNo"));
		Play.Run("send ModeSelection Next");
		Assert.Equal(5, Application.loadedLevel);
		Assert.NotNull(Play.Find("LevelManager"));
	}

	[Fact]
	public void LevelSelectionLocksWarnsAndStarts()
	{
		Play.Start();
		Play.Run("send MainMenu PlayBtnClicked", "send PaintShop TextureChooser 0", "send PaintShop Play", "send ControlsSelection Play");
		Assert.Contains("ad: interstitial 1", Play.Run("send ModeSelection Next"));
		LevelSelectionScriptNew levels = Play.Find("LevelSelection").GetComponent<LevelSelectionScriptNew>();
		// On a fresh game only the first of the ten level locks is hidden.
		for (int i = 0; i < 10; i++)
			Assert.Equal(i > 0, levels.levelsLock[i].activeSelf);

		// Selecting locked level 3 still moves the glow and stores LevelNo 3.
		Play.Run("send LevelSelection SelectLevel 3");
		Assert.NotNull(Play.Find("Glow3"));
		Assert.Null(Play.Find("Glow1"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
		Play.Run("send LevelSelection Next");
		// Next on a locked level shows Warning for about 2 seconds and stays on level selection.
		Assert.NotNull(Play.Find("Warning"));
		Play.Run("wait 2");
		Assert.Null(Play.Find("Warning"));
		Assert.Equal(4, Application.loadedLevel);

		Play.Run("send LevelSelection Back");
		Assert.Equal(3, Application.loadedLevel);
		Assert.NotNull(Play.Find("ModeSelection"));
		Play.Run("send ModeSelection Next", "send LevelSelection SelectLevel 1", "send LevelSelection Next");
		Assert.Equal(5, Application.loadedLevel);
		Assert.NotNull(Play.Find("LevelManager"));
	}
}
