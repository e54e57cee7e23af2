/*
 * Starts the game from the main menu and checks the menu-side scenes: first-start defaults, menu
 * taps, tips, the score tally, attract mode, the ad button and the gyro camera. A tap names either
 * a scene object or a screen pixel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstStartSavesDefaultsOnlyWhereMissingAndMakesAmbientNoises()
	{
		// A key set before Start must survive, because defaults are written only where a key is
		// missing.
		PlayerPrefs.SetInt("BonusLevel", 50);
		Start("wait 60");
		Assert.Equal(1f, PlayerPrefs.GetFloat("HourGlassLevel"));
		Assert.Equal(50, PlayerPrefs.GetInt("BonusLevel"));
		Assert.True(PlayerPrefs.HasKey("hasWatchedTut"));
		Assert.True(Logged("(MenuSoundManager)"));
	}

	[Fact]
	public void MenuTapsStartARunOrOpenTheShop()
	{
		Start("tap playButton");
		Assert.Equal(2, Application.loadedLevel);

		// The constructor wipes prefs only once per test, so each later Start sees what the
		// earlier steps saved.
		PlayerPrefs.SetInt("hasWatchedTut", 1);
		Start("tap playButton");
		Assert.Equal(6, Application.loadedLevel);

		Start("tap shopButton");
		Assert.Equal(3, Application.loadedLevel);

		// The shop opens its panel because of this flag and then clears it back to 0.
		Start("tap coinsButton");
		Assert.Equal(3, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("GetMoreCoinsPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShopGetMoreCoinsOpen"));
	}

	[Fact]
	public void TipsShowOneTipAtATimeAndATapStartsTheFirstLevel()
	{
		Start("load 2", "wait 5.5");
		Assert.Single(Engine.Active(), g => g.name.StartsWith("tip") && g.name != "tips");
		Run("tap 100 100");
		Assert.Equal(1, PlayerPrefs.GetInt("hasWatchedTut"));
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void TallyCountsDistanceKillsAndCoinsIntoANewHighScore()
	{
		PlayerPrefs.SetFloat("DistanceRun", 10.4f);
		PlayerPrefs.SetInt("BullsKilled", 2);
		PlayerPrefs.SetInt("ZombiesKilled", 3);
		PlayerPrefs.SetInt("CoinsCollected", 4);
		PlayerPrefs.SetFloat("HighScore", 5);
		Start("load 4", "wait 2");
		// The tally of 10.4 metres, 2 bulls, 3 zombies and 4 coins is 84. That beats the saved 5
		// and replaces it, while a saved 1000 is kept.
		Assert.Equal("Score: 84", Find<GUIText>("ScoreText").text);
		Assert.Equal("3", Find<GUIText>("zombiesKilledText").text);
		Assert.Equal(84f, PlayerPrefs.GetFloat("HighScore"));

		PlayerPrefs.SetFloat("HighScore", 1000);
		Run("load 4", "wait 2");
		Assert.Equal(1000f, PlayerPrefs.GetFloat("HighScore"));
		Run("tap backButton");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AttractModeFlashesGameOverAndATapReturnsToTheMenu()
	{
		Start("load 1");
		Assert.True(Logged("ACHIEVEMENT_ID_ATTRACT"));
		Run("wait 0.5");
		Assert.True(IsShown("GameOverText"));
		Run("wait 1");
		Assert.False(IsShown("GameOverText"));
		Run("tap 400 240");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ShowAdButtonShowsAnAdAndButtonTestLogsItsClick()
	{
		// Pixel 30,30 hits the ad button, and the ad plugin prints its shown line at once.
		Start("tap 30 30");
		Assert.True(Logged("ad: shown"));
		Run("tap buttonTest");
		Assert.True(Logged("CLocked me!!"));
	}

	[Fact]
	public void GyroCameraFollowsTheDevice()
	{
		Start();
		Input.gyro.attitude = new Quaternion(0, 0, 0, 1);
		Run("wait 0.1");
		Quaternion turned = Camera.main.transform.localRotation;
		// Values are rounded to four places, so float noise in the rotation does not fail the
		// comparison.
		Assert.Equal(new[] { 0f, -0.7071f, 0.7071f, 0f }, new[] { turned.x, turned.y, turned.z, turned.w }.Select(v => (float)System.Math.Round(v, 4)));
	}
}
