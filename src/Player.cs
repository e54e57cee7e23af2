/*
 * Reacts to whatever the player's trigger touches, using the GameManager found by name in Start
 * and the Weapon on the same object: an enemy costs a life, ammo pickups refill the matching gun,
 * coins add to the run's count, and the portal saves the run to PlayerPrefs before loading level
 * 5.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour
{
	public int lives = 3;

	private GameStateManager gamemanager;
	private Weapon weapon;

	// Use this for initialization
	void Start ()
	{
		gamemanager = GameObject.Find("GameManager").GetComponent<GameStateManager>();
		weapon = GetComponent<Weapon>();
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		//touching an enemy costs a life, losing the last one ends the run
		if (coll.transform.tag == "Enemy" && gamemanager.lostALifeCoolDown == false && gamemanager.gameOver == false)
		{
			// The cooldown and game-over checks keep a hit during the cooldown, or after the end,
			// from costing a life; from 3 lives, the third hit sets gameOver without LostALife or
			// a restart.
			lives -= 1;
			if (lives <= 0)
			{
				gamemanager.gameOver = true;
			}
			else
			{
				gamemanager.LostALife();
				StartCoroutine(StartAgain());
			}
		}

		if (coll.GetComponent<coinScript>() != null)
		{
			if (gamemanager.isMultiplier)
			{
				gamemanager.coinsCollected += 2;
			}
			else
			{
				gamemanager.coinsCollected += 1;
			}
			Destroy(coll.gameObject);
		}

		//ammo pickups, a clip's worth each
		if (coll.transform.name == "dEagleAmmo(Clone)")
		{
			weapon.AddDeagleAmmo(15);
			Destroy(coll.gameObject);
		}
		if (coll.transform.name == "coltAmmo(Clone)")
		{
			weapon.AddColtAmmo(6);
			Destroy(coll.gameObject);
		}
		if (coll.transform.name == "sawnOffAmmo(Clone)")
		{
			weapon.AddSawnOffAmmo(2);
			Destroy(coll.gameObject);
		}
		if (coll.transform.name == "spasAmmo(Clone)")
		{
			weapon.AddSpasAmmo(8);
			Destroy(coll.gameObject);
		}

		//the portal carries the run over to the next level
		if (coll.transform.name == "Portal(Clone)")
		{
			PlayerPrefs.SetFloat("CurrentScore", gamemanager.score);
			PlayerPrefs.SetFloat("CurrentDistance", gamemanager.distanceRun);
			PlayerPrefs.SetInt("CoinsCollected", gamemanager.coinsCollected);
			PlayerPrefs.SetInt("LoadedFromPortal", 1);
			PlayerPrefs.Save();
			Application.LoadLevel(5);
		}
	}

	public IEnumerator StartAgain()
	{
		yield return new WaitForSeconds(2);
		gamemanager.StartingAgain();
	}
}
