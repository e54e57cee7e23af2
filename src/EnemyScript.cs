/*
 * Subtracts each shot's damage from health and, at zero or below, raises the GameManager's bull or
 * zombie kill count and destroys the object.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
	public float health;
	public bool isBull;

	private GameStateManager gamemanager;

	void Start ()
	{
		gamemanager = GameObject.Find("GameManager").GetComponent<GameStateManager>();
	}

	public void getShot(float damage)
	{
		health -= damage;

		//out of health, count the kill by kind
		if (health <= 0)
		{
			if (isBull)
			{
				gamemanager.bullsKilled++;
			}
			else
			{
				gamemanager.zombiesKilled++;
			}
			Die();
		}
	}

	public void Die()
	{
		Destroy(gameObject);
	}
}
