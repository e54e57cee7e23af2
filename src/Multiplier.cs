/*
 * A pickup that sets GameStateManager.isMultiplier for MultiplierLevel × 2 seconds, mirrors it in
 * isActive, and then clears both; the manager is found by the object name GameManager.
 */
using UnityEngine;
using System.Collections;

public class Multiplier : MonoBehaviour
{
	public bool isActive;
	private float level;
	private GameStateManager gamemanager;

	private float modifier = 2;

	// Use this for initialization
	void Start ()
	{
		gamemanager = GameObject.Find("GameManager").GetComponent<GameStateManager>();
		level = PlayerPrefs.GetFloat("MultiplierLevel");
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.transform.tag == "Player")
		{
			isActive = true;
			StartCoroutine(StartMultiplier());
			// Only this component is destroyed, one second after the effect's length; the renderer
			// and collider are hidden so the pickup cannot be taken twice.
			Destroy(this, (level * modifier) + 1);
			this.renderer.enabled = false;
			this.collider2D.enabled = false;
		}
	}
	
	public IEnumerator StartMultiplier()
	{
		isActive = true;
		gamemanager.isMultiplier = true;
		yield return new WaitForSeconds(level * modifier);
		gamemanager.isMultiplier = false;
		isActive = false;
		Debug.Log("MULTIPLIER INACTIVE!!");

	}
}
