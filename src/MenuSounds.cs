/*
 * Each method plays one menu clip once at full volume on this object's AudioSource, without
 * stopping sounds that are already playing.
 */
using UnityEngine;

public class MenuSounds : MonoBehaviour
{
	public AudioClip MenuSound;
	public AudioClip NavigationSound;
	public AudioClip LockAndLoad;
	public AudioClip Reload;

	public void PlayCoinsPanelSound()
	{
		audio.PlayOneShot(MenuSound, 1f);
	}

	public void PlayNavigationSound()
	{
		audio.PlayOneShot(NavigationSound, 1f);
	}

	public void PlayLockAndLoad()
	{
		audio.PlayOneShot(LockAndLoad, 1f);
	}

	public void PlayReload()
	{
		audio.PlayOneShot(Reload, 1f);
	}
}
