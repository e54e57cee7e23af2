/*
 * Drives whole levels through host commands and checks the outcome of a run: HUD texts, weapon
 * damage and ammo, lives, and what game over saves. Most tests use Quiet, so only the prefabs a
 * test spawns beside the player reach it. Sounds, achievements and leaderboard reports are checked
 * as lines in the engine log.
 */
using UnityEngine;
using Xunit;

public class LevelTests : LevelTest
{
	[Fact]
	public void ARunScoresAndOpensAnExitEvery50MetresWithItsAchievementsOnce()
	{
		// Level 6 keeps its own spawns here, so after ten seconds spawner clones exist and a score
		// is already shown.
		Start("load 6", "wait 10");
		Assert.Equal("Score: 20", Find<UnityEngine.UI.Text>("ScoreText").text);
		Assert.Equal("pistol", Find<UnityEngine.UI.Image>("GunHolder").sprite.name);
		Assert.Contains(Engine.Active(), g => g.name.EndsWith("(Clone)"));
		Run("wait 110");
		Assert.True(Manager.distanceRun > 100);
		Assert.NotNull(GameObject.Find("Portal(Clone)"));
		// Single, not Contains: each achievement line must appear exactly once, even though the
		// run goes on after it is reported.
		Assert.Single(Engine.log, l => l.Contains("ACHIEVEMENT_ID_500_METRES"));
		Assert.Single(Engine.log, l => l.Contains("ACHIEVEMENT_ID_1000_METRES"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlocked1000"));
	}

	[Fact]
	public void ArrowsMoveThePlayer()
	{
		Quiet(6);
		// The taps add up to one step left and one step down, so the expected position depends on
		// where level 6 places the player.
		Run("tap left", "tap left", "tap up", "tap right", "tap down", "tap down");
		Assert.Equal("(-1.0, 2.0, 0.0)", ThePlayer.transform.position.ToString());
	}

	[Fact]
	public void PistolDoesMoreDamageNearerAndNeedsNoAmmo()
	{
		Quiet(6);
		GameObject zombie = Spawn("ZombieBomb", 1.5f);
		Run("tap fire");
		// The check is a range rather than one value, so small changes in distance or frame timing
		// still pass.
		Assert.InRange(zombie.GetComponent<EnemyScript>().health, 2.9f, 3.5f);
		Assert.True(Logged("sound: PistolShot"));
		Assert.Equal("*", AmmoText);
	}

	[Fact]
	public void DesertEagleSpendsARoundOnlyWhenSomethingIsInRange()
	{
		PlayerPrefs.SetInt("EquippedGun", 1);
		PlayerPrefs.SetInt("dEagleOwnedAmmo", 30);
		Quiet(6);
		// With nothing in range this shot leaves the clip full at 15 of the 30 owned rounds.
		Run("tap fire");
		Assert.Equal("15/30", AmmoText);
		Spawn("ZombieBomb", 1);
		Run("tap fire");
		Assert.Equal("14/30", AmmoText);
		Assert.Equal(1, Manager.zombiesKilled);
	}

	[Fact]
	public void AnEmptyClipReloadsFromOwnedAmmo()
	{
		PlayerPrefs.SetInt("EquippedGun", 3);
		PlayerPrefs.SetInt("sawnOffOwnedAmmo", 3);
		Quiet(6);
		for (int shot = 0; shot < 2; shot++)
		{
			Spawn("ZombieBomb", 1);
			Run("tap fire");
		}
		// Two hits empty the 2-round clip and the next tap starts a reload. Just over three
		// seconds later, 2 rounds are loaded from the 3 owned, which leaves 1 in prefs.
		Assert.Equal("0/3", AmmoText);
		Run("tap fire");
		Assert.Equal("RELOADING!!", AmmoText);
		Run("wait 3.1");
		Assert.Equal("2/1", AmmoText);
		Assert.Equal(1, PlayerPrefs.GetInt("sawnOffOwnedAmmo"));
	}

	[Fact]
	public void SpasHitsEveryEnemyInRangeAndKillsAreCountedByKind()
	{
		PlayerPrefs.SetInt("EquippedGun", 4);
		Quiet(6);
		Spawn("bull", 1);
		Spawn("ZombieBomb", -1);
		Run("tap fire");
		Assert.Equal(1, Manager.bullsKilled);
		Assert.Equal(1, Manager.zombiesKilled);
		Assert.Equal("7/0", AmmoText);
		Assert.True(Logged("sound: SpasShot"));
	}

	[Fact]
	public void TouchingAnEnemyCostsALifeAndTheLastOneEndsTheRun()
	{
		Quiet(6);
		Spawn("ZombieBomb");
		Spawn("bull", 3);
		// The first contact costs a life, removes the bull and starts the cool-down, which holds
		// distanceRun still until it ends about two seconds later.
		Run("wait 0.1");
		Assert.Equal(2, Find<Player>("Player").lives);
		Assert.True(Manager.lostALifeCoolDown);
		Assert.Null(GameObject.Find("bull(Clone)"));
		float distance = Manager.distanceRun;
		Run("wait 1");
		Assert.Equal(distance, Manager.distanceRun);
		Run("wait 1.1");
		Assert.False(Manager.lostALifeCoolDown);

		Spawn("ZombieBomb");
		Run("wait 2.2");
		Spawn("ZombieBomb");
		Run("wait 0.1");
		Assert.True(IsShown("runAgainText"));
		Assert.True(Logged("sound: runAgain"));
	}

	[Fact]
	public void GameOverBanksTheCoinsSavesTheRunAndAsksToRunAgain()
	{
		PlayerPrefs.SetInt("Coins", 5);
		Quiet(7);
		Run("wait 3");
		Spawn("coin");
		Run("wait 0.1");
		// The fields are set directly, so the next zombie ends a run that has two bull kills.
		Find<GameStateManager>("GameManager").bullsKilled = 2;
		Find<Player>("Player").lives = 1;
		Spawn("ZombieBomb");
		Run("wait 0.1");
		// The 5 saved coins plus the 1 collected are banked as 6. The run's 6 beats the wiped high
		// score, so it is saved and sent to the leaderboard.
		Assert.Equal(6, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("CoinsCollected"));
		Assert.Equal(2, PlayerPrefs.GetInt("BullsKilled"));
		Assert.InRange(PlayerPrefs.GetFloat("DistanceRun"), 3f, 3.2f);
		Assert.Equal(6f, PlayerPrefs.GetFloat("HighScore"));
		Assert.True(Logged("leaderboard: LEADERBOARD_ID_HIGH_SCORE 6"));
		Assert.Equal("Score: 6", Find<UnityEngine.UI.Text>("ScoreText").text);

		Run("wait 5", "tap yes");
		Assert.Equal(6, Application.loadedLevel);
		Find<Player>("Player").lives = 1;
		Spawn("ZombieBomb");
		Run("wait 0.1", "tap no");
		Assert.Equal(0, Application.loadedLevel);
	}
}
