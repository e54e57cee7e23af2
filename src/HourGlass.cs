/*
 * A pickup that halves game speed for HourGlassLevel × 2 scaled seconds and keeps the sound
 * manager's SlowDown flag set in the meantime, then restores normal speed.
 */
using UnityEngine;
using System.Collections;

public class HourGlass : MonoBehaviour
{
	private float level;
	private SoundScript soundscript;

	private float modifier = 2;

	public void Start()
	{
		soundscript = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundScript>();
		level = PlayerPrefs.GetFloat("HourGlassLevel");
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.transform.tag == "Player")
		{
			soundscript.SlowDown = true;
			soundscript.PlayHourGlassPickup();
			StartCoroutine(SlowTime());
			// Removes only this component later; hiding the renderer and collider makes the pickup
			// look taken while the coroutine runs.
			Destroy(this, (level * modifier) + 1);
			this.renderer.enabled = false;
			this.collider2D.enabled = false;
		}
	}

	public IEnumerator SlowTime()
	{
		Time.timeScale = 0.5f;
		// WaitForSeconds counts scaled time, so at half speed level 3 waits 6 scaled seconds,
		// which is 12 real seconds; a missing key gives level 0 and no slow-down.
		yield return new WaitForSeconds(level * modifier);
		Time.timeScale = 1;
		soundscript.SlowDown = false;
	}
}
