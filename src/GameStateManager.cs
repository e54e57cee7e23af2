/*
 * Runs one play session. While the run is going and no lost-life cooldown is active, each frame
 * adds two score points and one unit of distance per second, checks the distance achievements and
 * spawns a level exit every 50 units through the ObstacleSpawnerScript on portalSpawner. LostALife
 * pauses that accrual and spawning, and StartingAgain resumes both. When gameOver turns true,
 * GameOver stores the run's distance, coins and kills in PlayerPrefs for the results scene,
 * records a new high score and removes this component. Scene 1 is an attract loop that flashes the
 * game-over texture and returns to scene 0 on any click.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class GameStateManager : MonoBehaviour
{
	private int selectedWeapon;

	public bool bonus;//is the level a bonus level
	public GameObject BonusLevelTexture;
	public Transform Lightning;

	/// <summary>
	/// Last whole-distance mark that triggered an exit; it starts at 0, so Ceil(0) at the start of
	/// a run never spawns one.
	/// </summary>
	private float lastMarkHit;

	public bool gameStarted;
	public bool gameOver;

	//score variables
	public Texture[] Numbers;
	public Sprite[] Guns;
	public Text Score;
	public Image GunHolder;
	/// <summary>
	/// Fractional score; score shows only its whole part, so 3.9 displays as 3.
	/// </summary>
	private float scoreCounter;
	public int score;

	//coin variables and texture
	public Text CoinsText;

	public bool isAttract;
	public int loadedLevel;
	public bool inCoroutine;

	public GameObject GameOverTexture;

	public bool isVacuum;
	public bool isMultiplier;
	public float distanceRun;
	public int bullsKilled;
	public int zombiesKilled;
	public int coinsCollected;

	public GameObject portalSpawner;
	private ObstacleSpawnerScript portalspawner;

	public int AreaLoaded;

	public float highScore;

	public bool lostALifeCoolDown;

	private EnemyScript Escript;

	private int unlocked500Metre;//<= 0 == ach not unlocked, 1 = ach already unlocked
	/// <summary>
	/// Same encoding as unlocked500Metre, for the 100-distance achievement.
	/// </summary>
	private int unlocked1000Metre;

	void Awake()
	{
		unlocked500Metre = PlayerPrefs.GetInt ("unlocked500");
		unlocked1000Metre = PlayerPrefs.GetInt ("unlocked1000");
		portalspawner = portalSpawner.GetComponent<ObstacleSpawnerScript>();
		loadedLevel = Application.loadedLevel;
		// Scene index 1 is the attract loop; every other scene plays a normal run.
		if (loadedLevel == 1)
		{
			isAttract = true;
		}
		highScore = PlayerPrefs.GetFloat("HighScore");
	}

	// Use this for initialization
	void Start ()
	{
		if (!isAttract)
		{
			selectedWeapon = PlayerPrefs.GetInt("EquippedGun");
			// EquippedGun indexes Guns directly, so it must be below Guns.Length; a missing key
			// gives 0, the first sprite.
			GunHolder.sprite = Guns[selectedWeapon];
		}

		//if the level is a bonus level, flash the "bonus level" text
		if (bonus)
		{
			StartCoroutine(FlashBonusMessage());
		}

		// Publishes this level's area number through PlayerPrefs for other scenes.
		PlayerPrefs.SetInt("AreaLoaded", AreaLoaded);

		gameStarted = false;
		gameOver = false;
		score = 0;
		Time.timeScale = 1;

		GameStart();
		
		bullsKilled = 0;
		zombiesKilled = 0;
		coinsCollected = 0;

		// After passing through a portal the run continues: score, distance and coins come back
		// from PlayerPrefs, overriding the zeroes above, and the flag is cleared so the next fresh
		// run starts from zero.
		if(PlayerPrefs.GetInt("LoadedFromPortal") == 1)
		{
			scoreCounter = PlayerPrefs.GetFloat("CurrentScore");
			distanceRun = PlayerPrefs.GetFloat("CurrentDistance");
			coinsCollected = PlayerPrefs.GetInt("CoinsCollected");

			PlayerPrefs.SetInt("LoadedFromPortal", 0);
			PlayerPrefs.Save();
		}

		if (isAttract == true)
		{
			StartCoroutine(FlashGameoverText());
			Social.ReportProgress("ACHIEVEMENT_ID_ATTRACT", 100.0, (bool success) => {});
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!isAttract)
		{
			CoinsText.text = coinsCollected.ToString();
		}

		// inCoroutine stays true for the two seconds FlashGameoverText takes, so only one flash
		// cycle runs at a time.
		if (isAttract == true && inCoroutine == false)
		{
			StartCoroutine(FlashGameoverText());
		}

		if (Input.GetMouseButtonDown(0) && isAttract == true)
		{
			Application.LoadLevel(0);
		}

		if (gameStarted == true && gameOver == false && isAttract == false && lostALifeCoolDown == false)
		{
			// At 60 frames per second deltaTime is about 0.0167, adding about 0.033 score and
			// 0.0167 distance per frame, which is 2 score and 1 distance per second.
			scoreCounter += 2 * Time.deltaTime;
			distanceRun += Time.deltaTime;

			//hitting 500 metre ach
			if (distanceRun >= 50 && unlocked500Metre <= 0)
			{
				Debug.Log ("Should be hitting the 500 metre ach");
				// Set before the report so it is sent only once per session; only a successful
				// callback stores unlocked500, so a failed report is tried again in a later
				// session.
				unlocked500Metre = 1;
				Social.ReportProgress("ACHIEVEMENT_ID_500_METRES", 100.0, (bool success) => 
				                      {
						if (success)
						{
							Debug.Log ("unlocked 500mtr");
							PlayerPrefs.SetInt("unlocked500", 1);
							PlayerPrefs.Save();
						}
						else
						{
							Debug.Log ("something fucked up on the 500mtr...");
						}
				});
			}

			//hitting 1000 metre ach
			if (distanceRun >= 100 && unlocked1000Metre <= 0)
			{
				// Same once-per-session latch, stored only on success, for the 100-distance
				// achievement.
				unlocked1000Metre = 1;
				Social.ReportProgress("ACHIEVEMENT_ID_1000_METRES", 100.0, (bool success) => {
					if (success)
					{
						PlayerPrefs.SetInt("unlocked1000", 1);
						PlayerPrefs.Save();
						Debug.Log ("done 1000 meteres");
					}
					else
					{
						Debug.Log ("something fucked up on 1000");
					}
				});
			}

			score = (int)scoreCounter;
			Score.text = "Score: " + score.ToString();
		}
		// Rounding up fires a mark as soon as distance passes the whole number before it: 49.2
		// rounds to 50 and triggers the exit for 50.
		float spawnDistance = Mathf.Ceil(distanceRun);

		// lastMarkHit stops the mark firing again on the many frames where Ceil stays at 50. Bonus
		// levels show lightning first and spawn the exit five seconds later.
		if (spawnDistance % 50 == 0 && spawnDistance != lastMarkHit)
		{
			lastMarkHit = spawnDistance;
			if (bonus)
			{
				StartCoroutine(LightningExit());
			}
			else
			{
				portalspawner.spawnExit();
			}
		}

		if (spawnDistance % 100 == 0 && spawnDistance != lastMarkHit)
		{
			lastMarkHit = spawnDistance;
		}
		
		// GameOver ends with Destroy(this), so this block runs on one frame only.
		if (gameOver == true)
		{
			GameOver();

			if (Input.GetMouseButtonDown(0))
			{
				Application.LoadLevel(0);
			}
		}
	}

	public void GameStart()
	{
		gameStarted = true;
	}

	public void GameOver()
	{
		// Adds the run's coins to the stored balance before saving the stats that the results
		// scene reads.
		CurrencyManager.AddCoins(coinsCollected);
		PlayerPrefs.SetFloat("DistanceRun", distanceRun);	
		PlayerPrefs.SetInt("CoinsCollected", coinsCollected);
		PlayerPrefs.SetInt("BullsKilled", bullsKilled);
		PlayerPrefs.SetInt("ZombiesKilled", zombiesKilled);
		PlayerPrefs.Save();

		// The int score is compared with the float highScore; a new best is submitted to the
		// leaderboard and stored under HighScore.
		if (score > highScore)
		{
			Social.ReportScore(score, "LEADERBOARD_ID_HIGH_SCORE", (bool success) => {});
			highScore = score;
			PlayerPrefs.SetFloat("HighScore", highScore);
			PlayerPrefs.Save();
		}

		gameOver = true;
		// Removes only this component, which ends Update and with it scoring and exit triggers;
		// the GameObject remains.
		Destroy(this);
	}
	
	public IEnumerator FlashGameoverText()
	{
		inCoroutine = true;
		GameOverTexture.renderer.enabled = true;
		yield return new WaitForSeconds(1f);
		GameOverTexture.renderer.enabled = false;
		yield return new WaitForSeconds(1f);
		inCoroutine = false;
	}

	public void AddScore(float ScoreToAdd)
	{
		// Points from other scripts go into the fractional counter, so they show after Update's
		// next truncation.
		scoreCounter = scoreCounter + ScoreToAdd;
	}

	public IEnumerator LightningExit()
	{
		// The exit appears five seconds after the lightning is shown; the lightning renderer is
		// left on.
		Lightning.renderer.enabled = true;
		yield return new WaitForSeconds(5f);
		portalspawner.spawnExit();
	}

	public IEnumerator FlashBonusMessage()
	{
		// Three half-second on/off blinks, three seconds in all.
		BonusLevelTexture.renderer.enabled = true;
		yield return new WaitForSeconds(0.5f);
		BonusLevelTexture.renderer.enabled = false;
		yield return new WaitForSeconds(0.5f);
		BonusLevelTexture.renderer.enabled = true;
		yield return new WaitForSeconds(0.5f);
		BonusLevelTexture.renderer.enabled = false;
		yield return new WaitForSeconds(0.5f);
		BonusLevelTexture.renderer.enabled = true;
		yield return new WaitForSeconds(0.5f);
		BonusLevelTexture.renderer.enabled = false;
		yield return new WaitForSeconds(0.5f);
	}
	public void LostALife()
	{
		// Every object tagged Enemy must carry an EnemyScript.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			Escript = enemy.gameObject.GetComponent<EnemyScript>();
			Escript.Die();
		}

		isMultiplier = false;
		isVacuum = false;
		// Resets time scale in case an hourglass slow-down was active, and clears both power-up
		// flags.
		Time.timeScale = 1;
		lostALifeCoolDown = true;
		// The spawner does nothing while this is set.
		portalspawner.lostALifeWait = true;
	}

	public void StartingAgain()
	{
		// canSpawn is set as well, because a Spawn attempt during the wait leaves it false without
		// starting a cooldown.
		portalspawner.lostALifeWait = false;
		portalspawner.canSpawn = true;
		lostALifeCoolDown = false;
	}
}
