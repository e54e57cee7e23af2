using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Results screen: reads the totals saved at the end of a run, counts the score up on screen and
/// stores a new high score. Missing PlayerPrefs keys read as 0.
/// </summary>
public class GameOverScene : MonoBehaviour
{
	public GameObject[] Enemies;
	public GUIText[] EnemiesText;

	private int bullsKilled;
	private int zombiesKilled;
	public float distanceRun;

	/// <summary>
	/// Filled in Awake with bulls, then zombies. Enemies, EnemiesText and EnemyScores are all
	/// indexed the same way, so they must list those two enemies in that order and hold at most two
	/// entries.
	/// </summary>
	public List<int> KillCount;
	public int[] EnemyScores;

	public GUIText DistanceText;
	private int coinsCollected;
	private float score;
	public GUIText ScoreText;
	private float highScore;
	public GUIText CoinsCollected;

	private Ray ray;
	private RaycastHit hit;

	void Awake()
	{
		// Enemy icons stay hidden until the count reaches them.
		foreach (GameObject enemy in Enemies) 
		{
			enemy.gameObject.renderer.enabled = false;
		}

		distanceRun = PlayerPrefs.GetFloat("DistanceRun");
		bullsKilled = PlayerPrefs.GetInt("BullsKilled");
		zombiesKilled = PlayerPrefs.GetInt("ZombiesKilled");
		coinsCollected = PlayerPrefs.GetInt("CoinsCollected");
		highScore = PlayerPrefs.GetFloat("HighScore");

		KillCount.Add(bullsKilled);
		KillCount.Add(zombiesKilled);
	}
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(AddScore());
	}

	private void GetDistance()
	{

	}

	//cycles through the stored kills and shows each one on screen
	public IEnumerator CountEnemies()
	{
		for (int i = 0; i < Enemies.Length; i++) 
		{
			Enemies[i].renderer.enabled = true;
			yield return new WaitForSeconds(1);
			EnemiesText[i].text = KillCount[i].ToString();
			yield return new WaitForSeconds(1);
		}
	}

	private void CoinCount()
	{

	}

	//counts up the final score from the distance run, the enemies killed and the coins collected
	public IEnumerator AddScore()
	{
		DistanceText.text = "Distance Run: " + distanceRun.ToString("F2") + " Metres";

		float counter = 0;
		// Counts up in whole steps, so the fraction is dropped. For example, a distance of 12.6
		// shows 0 to 12, and the score then starts at 12.
		while (counter <= distanceRun) 
		{
			ScoreText.text = "Score: " + counter.ToString("F0");
			
			// Waits roughly one frame for every four points, so long runs still count up quickly.
			if (counter % 4 == 0)
			{
				yield return new WaitForSeconds(0.000000000001f);
			}
			score = counter;
			counter += 1;
		}
		
		//when the distance run if finished counting, start couting the enemies killed
		for (int i = 0; i < Enemies.Length; i++) 
		{
			Enemies[i].renderer.enabled = true;
			EnemiesText[i].text = KillCount[i].ToString();
			// Each kill adds its enemy's score. For example, 3 bulls worth 10 each add 30.
			score += EnemyScores[i] * KillCount[i];
			ScoreText.text = "Score: " + score.ToString("F0");
		}
		
		//when the enemies have finished counting, add all of the collected coins to the final score
		score += coinsCollected;
		ScoreText.text = "Score: " + score.ToString("F0");
		CoinsCollected.text = "You collected " + coinsCollected.ToString() + " Coins";
		
		//if the final score is higher than the previous high score, store this score as the new high score
		if (score > highScore) 
		{
			highScore = score;
			PlayerPrefs.SetFloat("HighScore", highScore);
			PlayerPrefs.Save();

		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform.name == "backButton")
				{
					Application.LoadLevel(0);
				}
			}
		}
	}
}
