/*
 * Flashes lightning at random. Each frame in which canStorm is true either shows the flash for 0.1
 * s with a thunder sound, or waits. Both paths then lock storms out for 10 seconds.
 */
using UnityEngine;
using System.Collections;

public class lighting : MonoBehaviour {

	public GameObject flash;
    thunderScript ThunderScript;
    public bool canStorm = true;

	// Use this for initialization
	void Start () {
        ThunderScript = GameObject.FindGameObjectWithTag("Thunder").GetComponent<thunderScript>();
        canStorm = true;
	}
	
	// Update is called once per frame
	void Update () {

        if (canStorm)
        {
            // With integer arguments, Random.Range returns 0–499. Values 251–499 are 249 of the
            // 500 possible, so lightning comes just under half the time.
            float chance = Random.Range(0, 500);
            if (chance > 250)
            {
                //lightning
                StartCoroutine(Lightning());
            }
            else
            {
                StartCoroutine(CoolDown());
            }
        }
	
	}
    public IEnumerator Lightning()
    {
        // Cleared before the first yield, so Update cannot start a second coroutine on the next
        // frame.
        canStorm = false;
        ThunderScript.PlayThunderSound();
        flash.renderer.enabled = true;
        yield return new WaitForSeconds(.1f);
        flash.renderer.enabled = false;
        StartCoroutine(CoolDown());
    }

    public IEnumerator CoolDown(){
        canStorm = false;
        yield return new WaitForSeconds(10);
        canStorm = true;
    }
}
