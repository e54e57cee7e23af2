/*
 * Plays each sound effect once at full volume through the object's AudioSource, and each frame
 * sets that source's pitch to half or full by SlowDown.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
	public AudioClip PistolShot;
	public AudioClip dEagleShot;
	public AudioClip ColtShot;
	public AudioClip SawnOffShot;
	public AudioClip SpasShot;
	public AudioClip Reload;
	public AudioClip SpasReload;
	public AudioClip StoneDeath;
	public AudioClip HourGlassPickup;

	public bool SlowDown;//while time is slowed, play everything at half pitch

	void Update ()
	{
		if (SlowDown)
		{
			// Pitch belongs to the source, so every clip on it, one already playing included, is
			// slowed.
			audio.pitch = 0.5f;
		}
		else
		{
			audio.pitch = 1f;
		}
	}

	public void PlayPistolShot()
	{
		audio.PlayOneShot(PistolShot, 1f);
	}

	public void PlaydEagleShot()
	{
		audio.PlayOneShot(dEagleShot, 1f);
	}

	public void playColtShot()
	{
		audio.PlayOneShot(ColtShot, 1f);
	}

	public void PlaySawnOffShot()
	{
		audio.PlayOneShot(SawnOffShot, 1f);
	}

	public void PlaySpasShot()
	{
		audio.PlayOneShot(SpasShot, 1f);
	}

	public void PlayReload()
	{
		audio.PlayOneShot(Reload, 1f);
	}

	public void PlaySpasReload()
	{
		audio.PlayOneShot(SpasReload, 1f);
	}

	public void playStoneDeath()
	{
		audio.PlayOneShot(StoneDeath, 1f);
	}

	public void PlayHourGlassPickup()
	{
		audio.PlayOneShot(HourGlassPickup, 1f);
	}
}
