/*
 * When the player touches it, the pickup hides, stops colliding, sets the manager's isVacuum for
 * vacuumLevel × 2 seconds and removes its component a second after: level 1 gives 2 s of vacuum,
 * removal at 3 s.
 */
using UnityEngine;
using System.Collections;

public class Vacuum : MonoBehaviour
{
	private float level;
	private GameStateManager gamemanager;

	private float modifier = 2;

	// Use this for initialization
	void Start ()
	{
		gamemanager = GameObject.Find("GameManager").GetComponent<GameStateManager>();
		level = PlayerPrefs.GetFloat("vacuumLevel");
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.transform.tag == "Player")
		{
			StartCoroutine(StartVacuum());
			Destroy(this, (level * modifier) + 1);
			this.renderer.enabled = false;
			this.collider2D.enabled = false;
		}
	}

	public IEnumerator StartVacuum()
	{
		gamemanager.isVacuum = true;
		yield return new WaitForSeconds(level * modifier);
		gamemanager.isVacuum = false;
	}
}
