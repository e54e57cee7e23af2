/*
 * Plays ThunderSound once at full volume through this object's AudioSource when asked.
 */
using UnityEngine;

public class thunderScript : MonoBehaviour {
		
		public AudioClip ThunderSound;
		
		public void PlayThunderSound()
   		{
      		audio.PlayOneShot(ThunderSound, 1);
    	}
}
