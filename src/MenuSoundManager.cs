/*
 * Every three seconds rolls a 9% chance of playing one random background noise clip.
 */
using UnityEngine;
using System.Collections;

public class MenuSoundManager : MonoBehaviour
{
	public AudioClip[] BackgroundNoises;
	public bool canMakeSound;

	// Use this for initialization
	void Start ()
	{
		canMakeSound = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (canMakeSound == true)
		{
			int randChance;
			randChance = Random.Range(0, 100);
			// Values 91 to 99 pass, 9 of the 100; both branches start the same three-second
			// cooldown.
			if (randChance > 90)
			{
				int noise;
				noise = Random.Range(0, BackgroundNoises.Length);
				audio.PlayOneShot(BackgroundNoises[noise], 1f);
				canMakeSound = false;
				StartCoroutine(SoundCooldown());
			}
			else
			{
				canMakeSound = false;
				StartCoroutine(SoundCooldown());
			}
		}
	}

	public IEnumerator SoundCooldown()
	{
		yield return new WaitForSeconds(3);
		canMakeSound = true;
	}
}
