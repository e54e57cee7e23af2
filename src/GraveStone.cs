/*
 * Moves a grave stone each frame. When a bull or a zombie bomb clone touches it, it replaces
 * itself with a random pickup and plays the stone-death sound. A bull breaks it at once; a bomb
 * breaks it after a tenth of a second.
 */
using UnityEngine;
using System.Collections;

public class GraveStone : MonoBehaviour
{
	public Vector2 speed;		//this is the varible to controll the speed of the grave stone.
	public Vector2 direction;	//this is the variable that chooses what direction the grave stone moves.
	public GameObject[] Pickup;
	public GameObject ammoPickup;

	private SoundScript soundScript;

	public void Awake()
	{
		soundScript = GameObject.FindWithTag("SoundManager").GetComponent<SoundScript>();
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Per-axis product, scaled to per second: speed (0, 3) with direction (0, -1) moves the
		// stone 3 units down each second, in local space.
		Vector2 movement = new Vector2 (speed.x * direction.x, speed.y * direction.y) * Time.deltaTime;
		transform.Translate(movement);
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		// Unity names instantiated copies with a (Clone) suffix, so only spawned bulls and bombs
		// match.
		if (coll.transform.name == "bull(Clone)")
		{
			Die();
		}

		if (coll.transform.name == "ZombieBomb(Clone)")
		{
			StartCoroutine(DieSlowly());
		}
	}

	public void Die()
	{
		int chance;

		chance = Random.Range(0, 100);
		
		// Random.Range(0, 100) gives 0 to 99, so 95 to 99 is a 5% chance of ammo; otherwise any
		// entry of Pickup is chosen, and Pickup must not be empty.
		if (chance >= 95)
		{
			Vector3 pos = transform.position;
			// An angle of 0 degrees gives the identity rotation.
			Instantiate(ammoPickup, new Vector3(pos.x, pos.y, pos.z), Quaternion.AngleAxis(0, Vector3.forward));
			soundScript.playStoneDeath();
			Destroy(gameObject);
		}
		else
		{
			int pickupToSpawn = Random.Range(0, Pickup.Length);
			Vector3 pos = transform.position;
			Instantiate(Pickup[pickupToSpawn], new Vector3(pos.x, pos.y, pos.z), Quaternion.AngleAxis(0, Vector3.forward));
			soundScript.playStoneDeath();
			Destroy(gameObject);
		}
	}

	public IEnumerator DieSlowly()
	{
		// The stone lingers 0.1 s after a bomb hit, then rolls the same 5% ammo chance as Die.
		yield return new WaitForSeconds(0.1f);

		int Rand;
		int pickupToSpawn;
		
		Rand = Random.Range(0, 100);
		
		if (Rand >= 95)
		{
			Vector3 pos = transform.position;
			Instantiate(ammoPickup, new Vector3(pos.x, pos.y, pos.z), Quaternion.AngleAxis(0, Vector3.forward));
			soundScript.playStoneDeath();
			Destroy(gameObject);
		}
		else
		{
			pickupToSpawn = Random.Range(0, Pickup.Length);
			Vector3 pos = transform.position;
			Instantiate(Pickup[pickupToSpawn], new Vector3(pos.x, pos.y, pos.z), Quaternion.AngleAxis(0, Vector3.forward));
			soundScript.playStoneDeath();
			Destroy(gameObject);
		}
	}
}
