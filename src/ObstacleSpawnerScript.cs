/*
 * Drops random obstacles, ammo or coin rows at the spawner's height and a random x across the
 * visible width, then waits a one-second cooldown before the next try. canSpawn gates each
 * attempt: Update clears it before Spawn, and only CoolDown, SpawnExit or
 * GameStateManager.StartingAgain set it back. While the vacuum is active only coin rows appear.
 * During a lost life nothing spawns, and while an exit is pending no obstacles or ammo spawn.
 * spawnExit places a Portal after three seconds and holds off normal spawning for three seconds
 * more.
 */
using UnityEngine;
using System.Collections;

public class ObstacleSpawnerScript : MonoBehaviour
{
	public GameObject[] obstacles;
	public bool canSpawn;
	public GameObject[] ammo;
	public GameObject coin;
	public GameObject coinRow;
	public bool isLevelExitSpawner;
	public bool isSpawningExit;
	public GameObject Portal;
	public int chance;
	/// <summary>
	/// Set by GameStateManager while a lost life is handled; Spawn then does nothing and leaves
	/// canSpawn false.
	/// </summary>
	public bool lostALifeWait;

	private GameStateManager gamemanager;

	// Use this for initialization
	void Start ()
	{
		canSpawn = true;
		gamemanager = GameObject.Find("GameManager").GetComponent<GameStateManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//roughly a 2.5% chance of spawning each frame
		int chance1;
		chance1 = Random.Range(0, 400);

		if (chance1 >= 200)
		{
			int chance2;
			chance2 = Random.Range(0, 400);

			if (chance2 >= 380 && canSpawn == true)
			{
				// Cleared before Spawn so no second attempt starts until something sets it back;
				// if Spawn places nothing, it stays false.
				canSpawn = false;
				Spawn();
			}
		}
	}

	private void Spawn()
	{
		if (lostALifeWait == false)
		{
			if (gamemanager != null)
			{
				if (gamemanager.isVacuum == true)
				{
					Vector3 pos = transform.position;
					
					// Half the visible width of an orthographic camera: size 5 on a 1920×1080
					// screen gives 5 × 1920 / 1080 ≈ 8.89, so x falls between -8.89 and 8.89.
					float horzExtent = Camera.main.orthographicSize * Screen.width / Screen.height;
					
					float left = -horzExtent;
					float right = horzExtent;
					
					float xpos = Random.Range(left, right);
					
					Instantiate(coinRow, new Vector3(xpos, pos.y, pos.z), Quaternion.AngleAxis(0, Vector3.forward));
					StartCoroutine(CoolDown());
				}
				else if (gamemanager != null && isSpawningExit == false)
				{
					int chance;
					chance = Random.Range(0, 100);
					// 90 to 99 out of 0 to 99 is a 10% chance of ammo; otherwise an obstacle
					// spawns.
					if (chance >= 90)
					{
						int rand;
						rand = Random.Range(0, ammo.Length);
						
						Vector3 pos = transform.position;
						
						float horzExtent = Camera.main.orthographicSize * Screen.width / Screen.height;
						
						float left = -horzExtent;
						float right = horzExtent;
						
						float xpos = Random.Range(left, right);
						
						Instantiate(ammo[rand], new Vector3(xpos, pos.y, pos.z), Quaternion.AngleAxis(0, Vector3.forward));
						StartCoroutine(CoolDown());
					}
					else
					{
						float horzExtent = Camera.main.orthographicSize * Screen.width / Screen.height;
						
						float left = -horzExtent;
						float right = horzExtent;
						
						float xpos = Random.Range(left, right);
						
						int rand;
						rand = Random.Range(0, obstacles.Length);
						
						//Get spawn position from the gameObject
						Vector3 pos = transform.position;
						
						//create new instance of a random obstacle at the spawn position, facing forward
						Instantiate(obstacles[rand], new Vector3(xpos, pos.y, pos.z), Quaternion.AngleAxis(0, Vector3.forward));
						StartCoroutine(CoolDown());
					}
				}			
			}
		}
	}

	private IEnumerator CoolDown()
	{
		yield return new WaitForSeconds(1);
		canSpawn = true;
	}

	public IEnumerator SpawnExit()
	{
		// Blocks obstacle and ammo spawns until the portal has been out for three seconds; coin
		// rows under the vacuum still appear.
		isSpawningExit = true;
		yield return new WaitForSeconds(3);

		float horzExtent = Camera.main.orthographicSize * Screen.width / Screen.height;
		
		float left = -horzExtent;
		float right = horzExtent;
		
		float xpos = Random.Range(left, right);
		
		Vector3 pos = transform.position;
		
		//create new instace of exit
		Instantiate(Portal, new Vector3(xpos, pos.y, pos.z), Quaternion.AngleAxis(0, Vector3.forward));

		yield return new WaitForSeconds(3);
		isSpawningExit = false;
		// Restores spawning even when an attempt was swallowed during the wait.
		canSpawn = true;
	}

	public void spawnExit()
	{
		// Plain-method entry point, so other scripts can start the exit sequence with an ordinary
		// call.
		StartCoroutine(SpawnExit());
	}

	private void OnDrawGizmos()
	{
		// Marks the spawn point in the editor's scene view.
		Gizmos.color = Color.blue;
		Gizmos.DrawSphere(transform.position, 1);
	}
}
