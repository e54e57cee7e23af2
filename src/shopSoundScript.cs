/*
 * Plays the gunCock clip once at full volume when PlayGunCock is called.
 */
using UnityEngine;

public class shopSoundScript : MonoBehaviour {
		
		public AudioClip gunCock;
		
		public void PlayGunCock()
   		{
      		audio.PlayOneShot(gunCock, 1);
    	}
}
