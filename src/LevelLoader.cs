/*
 * Plays a lightning transition: electricity for 3 s, then a 0.2 s flash with thunder, then it
 * hides the player, flash and lightning. After 1 s more it loads scene 9 with a chance set by
 * BonusLevel, and otherwise scene 6, 7 or 8.
 */
using UnityEngine;
using System.Collections;

public class LevelLoader : MonoBehaviour
{
	public GameObject Flash;
	public GameObject Player;
	public GameObject Lightning;
	public int randomLevel;

	public AudioClip Electricity;
	public AudioClip Thunder;

	public int BonusRoundChance;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine(LoadLevel());
		// Read after the coroutine starts, but the value is first used about 4.2 s later.
		BonusRoundChance = PlayerPrefs.GetInt("BonusLevel");
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public IEnumerator LoadLevel()
	{
		audio.PlayOneShot(Electricity, 1f);
		yield return new WaitForSeconds(3);
		audio.Stop();
		Flash.renderer.enabled = true;
		audio.PlayOneShot(Thunder, 1f);
		yield return new WaitForSeconds(0.2f);
		Player.renderer.enabled = false;
		Flash.renderer.enabled = false;
		Lightning.renderer.enabled = false;
		yield return new WaitForSeconds(1);
		LoadNextLevel();
	}

	//decide which level should be loaded
	public void LoadNextLevel()
	{
		int rand; 
		// Range(0, 99) yields 0 to 98, so a BonusLevel of 10 selects scene 9 on 10 of 99 rolls.
		rand = Random.Range(0, 99);

		if (rand < BonusRoundChance)
		{
			Application.LoadLevel(9);
		}
		else
		{
			// The upper bound is exclusive, so the result is 6, 7 or 8.
			randomLevel = Random.Range(6, 9);
			Application.LoadLevel(randomLevel);
		}
	}
}
