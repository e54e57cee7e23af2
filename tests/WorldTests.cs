/*
 * Checks pickups and scenery during a run: gravestones and their drops, the multiplier, hourglass,
 * vacuum and ammo pickups, the portal and bonus level, the tutorial level and lightning. Objects
 * are spawned at offsets from the player. The waits run just past the moment an effect should
 * start or end.
 */
using UnityEngine;
using Xunit;

public class WorldTests : LevelTest
{
	[Fact]
	public void GravestonesMoveAndBreakUnderABullAtOnceAndAZombieBombAfterATenthOfASecond()
	{
		Quiet(6);
		// The stone rises to the player's height within a second. A bull then breaks it within
		// 0.04 seconds and it leaves one of the listed pickups.
		GameObject stone = Spawn("GraveStone", 4, -4);
		Run("wait 1");
		Assert.InRange(stone.transform.position.y, -0.1f, 0.1f);
		Spawn("bull", 4, -3);
		Run("wait 0.04");
		// Unity's destroyed-object equality makes this true once the object is destroyed, even
		// though the reference is still held.
		Assert.True(stone == null);
		Assert.True(Logged("sound: StoneDeath"));
		Assert.Contains(Engine.Active(), g => g.name == "coin(Clone)" || g.name == "HourGlass(Clone)" || g.name == "Multiplier(Clone)"
			|| g.name == "Vacuum(Clone)" || g.name == "dEagleAmmo(Clone)");

		stone = Spawn("GraveStone", -4, -4);
		// A zombie bomb breaks the stone only after a tenth of a second, so the stone still stands
		// at 0.04.
		Spawn("ZombieBomb", -4, -4);
		Run("wait 0.04");
		Assert.False(stone == null);
		Run("wait 0.1");
		Assert.True(stone == null);

		Random.seed = 2;	// this stone drops an hourglass on the player, who takes it as it lands
		Spawn("GraveStone");
		Spawn("ZombieBomb");
		Run("wait 0.2");
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void CoinsCountDoubleUnderTheMultiplier()
	{
		PlayerPrefs.SetFloat("MultiplierLevel", 1);
		Quiet(6);
		Spawn("coin");
		Run("wait 0.1");
		// The first coin counts 1 and the coin under the multiplier counts 2, making 3. The
		// multiplier wears off within two seconds at level 1.
		Assert.Equal(1, Manager.coinsCollected);
		Spawn("Multiplier", 1.5f);
		Run("tap right");
		Assert.True(Manager.isMultiplier);
		Spawn("coin");
		Run("wait 0.1");
		Assert.Equal(3, Manager.coinsCollected);
		Assert.Equal("3", Find<UnityEngine.UI.Text>("CoinsText").text);
		Run("wait 2");
		Assert.False(Manager.isMultiplier);
	}

	[Fact]
	public void HourglassSlowsTimeAndTheSoundsThenRestoresThem()
	{
		PlayerPrefs.SetFloat("HourGlassLevel", 1);
		Quiet(6);
		Spawn("HourGlass");
		Run("wait 0.1");
		Assert.Equal(0.5f, Time.timeScale);
		Spawn("ZombieBomb", 1.5f);
		Run("tap fire");
		Assert.True(Logged("sound: PistolShot at pitch 0.5"));
		Run("wait 4");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find<SoundScript>("SoundManager").SlowDown);
	}

	[Fact]
	public void VacuumPullsCoinsToThePlayerAndSpawnsCoinRows()
	{
		PlayerPrefs.SetFloat("vacuumLevel", 2);
		// Start is used instead of Quiet, so coin rows can still spawn while the vacuum is active.
		Start("load 6");
		Spawn("Vacuum");
		Spawn("coin", 0, -2.5f);
		Run("wait 1.5");
		Assert.True(Manager.isVacuum);
		Assert.Equal(1, Manager.coinsCollected);
		Assert.Contains(Engine.Active(), g => g.name == "coinRow(Clone)");
		Run("wait 3");
		Assert.False(Manager.isVacuum);
	}

	[Fact]
	public void AmmoPickupsAddTheirGunsRounds()
	{
		Quiet(6);
		Spawn("dEagleAmmo");
		Spawn("spasAmmo", 0.2f);
		Run("wait 0.1");
		Assert.Equal(15, PlayerPrefs.GetInt("dEagleOwnedAmmo"));
		Assert.Equal(8, PlayerPrefs.GetInt("spasOwnedAmmo"));
		Assert.Null(GameObject.Find("dEagleAmmo(Clone)"));
	}

	[Fact]
	public void PortalCarriesTheRunThroughTheLevelLoaderIntoTheNextLevel()
	{
		PlayerPrefs.SetInt("BonusLevel", 100);
		Quiet(6);
		Run("wait 10");
		Spawn("coin");
		// The portal leads to level 5, the loader, which later opens level 9 with the coins,
		// distance and score carried over and the portal flag cleared.
		Spawn("Portal", 0, 0.3f);
		Run("wait 0.1");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("LoadedFromPortal"));
		Assert.True(Logged("sound: Electricity"));
		Run("wait 4.3");
		Assert.Equal(9, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("LoadedFromPortal"));
		Assert.Equal(1, Manager.coinsCollected);
		Assert.InRange(Manager.distanceRun, 10, 10.5f);
		Assert.Equal("Score: 20", Find<UnityEngine.UI.Text>("ScoreText").text);

		PlayerPrefs.SetInt("BonusLevel", 0);
		// With BonusLevel at 0, every seeded try must land on level 6, 7 or 8.
		for (int run = 0; run < 5; run++)
		{
			Run("load 5", "wait 4.3");
			Assert.InRange(Application.loadedLevel, 6, 8);
		}
	}

	[Fact]
	public void BonusLevelFlashesItsBannerAndStrikesLightningBeforeTheExit()
	{
		PlayerPrefs.SetInt("LoadedFromPortal", 1);
		PlayerPrefs.SetFloat("CurrentDistance", 48);
		Quiet(9);
		Assert.True(IsShown("BonusLevelText"));
		Run("wait 0.5");
		Assert.False(IsShown("BonusLevelText"));
		Run("wait 1.5");
		Assert.True(IsShown("Lightning"));
		Assert.Null(GameObject.Find("Portal(Clone)"));
		Run("wait 8.5");
		Assert.NotNull(GameObject.Find("Portal(Clone)"));
	}

	[Fact]
	public void TutorialColtHitMarksTheShotAndReloadsSpendNoSavedAmmo()
	{
		PlayerPrefs.SetInt("EquippedGun", 2);
		PlayerPrefs.SetInt("coltOwnedAmmo", 6);
		Quiet(12);
		// Six hits empty the Colt and set hasShot. The reload after the seventh tap refills the
		// clip to 6 without touching the 6 saved rounds.
		for (int shot = 0; shot < 6; shot++)
		{
			Spawn("ZombieBomb", 1);
			Run("tap fire");
		}
		Assert.True(Find<tut_Player>("Player").hasShot);
		Run("tap fire", "wait 3.1");
		Assert.Equal("6/0", AmmoText);
		Assert.Equal(6, PlayerPrefs.GetInt("coltOwnedAmmo"));
	}

	[Fact]
	public void LightningThundersThenCoolsDownAndRunnersLeaveOnTheRight()
	{
		Quiet(8);
		Run("wait 60");
		int thunder = Engine.log.FindAll(l => l.Contains("sound: ThunderSound")).Count;
		Assert.InRange(thunder, 1, 6);
		Run("wait 60");
		Assert.InRange(Engine.log.FindAll(l => l.Contains("sound: ThunderSound")).Count - thunder, 0, 6);
		// A bull placed far to the right must be gone within half a second.
		GameObject bull = Spawn("bull", 14.5f, -6);
		Run("wait 0.5");
		Assert.True(bull == null);
	}
}
