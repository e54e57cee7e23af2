/*
 * Handles firing, reloading and the ammo readout for five guns, chosen by the integer stored under
 * the PlayerPrefs key "EquippedGun": 0 is the cop pistol, 1 the desert eagle, 2 the colt, 3 the
 * sawn-off and 4 the spas. Fire passes control to a per-gun method. That method finds objects
 * tagged "Enemy" near this object and calls getShot on their EnemyScript with a damage value. When
 * a clip is empty and spare ammo remains, a reload coroutine starts, and the shared reloading flag
 * holds the "RELOADING!!" text until it finishes. Owned ammo is saved to PlayerPrefs on pickups
 * and on reloads, except colt reloads in tutorial mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Weapon : MonoBehaviour {
	
	float DamageDistance;
	public Text ammo;
    /// <summary>
    /// One flag shared by every gun: while it is true, no gun can start a reload and Update stops
    /// rewriting the ammo text.
    /// </summary>
    bool reloading;
    int tempAmmoHolder;

    //desert eagle
    float desertEagleRange = 6.0f;
    /// <summary>
    /// Each range below is compared with squared distance, so desertEagleRange 6.0 reaches about
    /// 2.45 world units. Single-target guns also subtract that squared distance from their damage.
    /// </summary>
    float desertEagleDamage = 12.0f;
    int desertEagleClipSize = 15;
    float dEagleReloadTime = 3.0f;

	//colt
	float coltRange = 6.0f;
	float coltDamage = 20f;
	int coltClipSize = 6;
	float coltReloadTime = 3f;

	//sawn off
	float sawnOffRange = 5f;
	float sawnOffDamage = 40f;
	int sawnOffClipSize = 2;
	float sawnOffReloadTime = 3f;

	//spas
	float spasRange = 9f;
	float spasDamage = 50f;
	int spasClipSize = 8;
	float spasReloadTime = 3f;

	//cop gun
    float copGunRange = 4.0f;
    float copGunDamage = 9.0f;

    public List<GameObject> closestEnemies;
    /// <summary>
    /// The target picked by the most recent single-target shot, kept between calls.
    /// </summary>
    public GameObject closest = null;
    /// <summary>
    /// A fresh list of every "Enemy"-tagged object is taken on each shot.
    /// </summary>
    public GameObject[] gos;

    bool isSelected = false;

    private EnemyScript closestEnemyScript;

    int desertEagleOwnedAmmo;
    int desertEagleCurrentAmmoInClip;

    public int coltAmmoOwned;
    int coltAmmoInCLip;

    int sawnOffAmmoOwned;
	int sawnOffAmmoInCLip;

    int spasAmmoOwned;
    int spasAmmoInClip;
    /// <summary>
    /// In tutorial mode the colt reports hits to tut_Player, and colt reloads leave the saved owned
    /// ammo untouched.
    /// </summary>
    public bool isTutorial;

    private SoundScript soundScript;
    tut_Player tutScript;

    /// <summary>
    /// EquippedGun is read again for each check, and any value outside 0–4 fires nothing.
    /// </summary>
    public void Fire(){
        
        if(PlayerPrefs.GetInt("EquippedGun") == 0){
            FirePistol();
        }
        if(PlayerPrefs.GetInt("EquippedGun") == 1){
            FiredEagle();
        }
        if (PlayerPrefs.GetInt("EquippedGun") == 2)
        {
            FireColt();
        }
		if(PlayerPrefs.GetInt ("EquippedGun") == 3){
			FireSawnOff();
		}
		if(PlayerPrefs.GetInt ("EquippedGun") == 4){
			FireSpas();
		}
    }

    // Use this for initialization
    public void Start () {
        // Needs an object tagged "SoundManager" with a SoundScript, because every shot and reload
        // plays through it.
        soundScript = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundScript>();
        //load up the owned ammo for each gun and start with full clips
        desertEagleOwnedAmmo = PlayerPrefs.GetInt("dEagleOwnedAmmo");
        desertEagleCurrentAmmoInClip = desertEagleClipSize;
        coltAmmoOwned = PlayerPrefs.GetInt("coltOwnedAmmo");
        coltAmmoInCLip = coltClipSize;
		sawnOffAmmoOwned = PlayerPrefs.GetInt("sawnOffOwnedAmmo");
		sawnOffAmmoInCLip = sawnOffClipSize;
        spasAmmoOwned = PlayerPrefs.GetInt("spasOwnedAmmo");
        spasAmmoInClip = spasClipSize;
    }

	/// <summary>
	/// Hits every enemy in range for the full spasDamage, whatever the distance, and spends one
	/// shell per trigger pull. Pulling on an empty clip while holding spare shells starts
	/// reloadSpas, and that pull does not fire.
	/// </summary>
	void FireSpas(){
		if(spasAmmoInClip > 0){
		gos = GameObject.FindGameObjectsWithTag("Enemy");
				float distance;
				float minDist = Mathf.Infinity;
				Vector3 currentPos = transform.position;

				foreach (GameObject go in gos)
				{
					Vector3 difference = go.transform.position - currentPos;
					float curDistance = difference.sqrMagnitude;
					// Example: an enemy 2 units away has squared distance 4, which is under 9, so
					// it is hit. At exactly 3 units the squared distance is 9, so it is missed.
					if (curDistance < spasRange)
					{
						closestEnemies.Add(go);
						minDist = curDistance;
					}
				}
				// If nothing is in range, no shell is spent and no sound plays.
				if(closestEnemies.Count > 0){
					soundScript.PlaySpasShot();
					spasAmmoInClip -= 1;
					PlayerPrefs.SetInt("spasAmmoInClip", spasAmmoInClip);
				
				}

				// Walking from the end keeps the lower indices valid while hit entries are
				// removed.
				for(int i = closestEnemies.Count-1 ; i >= 0 ; i--){
					//fire for each one big damage
					distance = spasDamage;
					if(closestEnemies[i] != null){
						closestEnemyScript = closestEnemies[i].GetComponent<EnemyScript> ();
						closestEnemyScript.getShot (distance);
						//remove this enemy from the list after it fires
						closestEnemies.Remove(closestEnemies[i]);
					}
				}
		}
		else if(spasAmmoOwned > 0){
			if (!reloading) {
				reloading = true;
				StartCoroutine(reloadSpas());
			}
		}
	}

	/// <summary>
	/// Works the same way as FireSpas, with range 5 (about 2.24 units), 40 damage and a 2-shell
	/// clip.
	/// </summary>
	public void FireSawnOff (){
		if(sawnOffAmmoInCLip > 0){
		gos = GameObject.FindGameObjectsWithTag ("Enemy");
				float distance;
				float minDist = Mathf.Infinity;
				Vector3 currentPos = transform.position;

				foreach (GameObject go in gos)
				{
					Vector3 difference = go.transform.position - currentPos;
					float curDistance = difference.sqrMagnitude;
					if (curDistance < sawnOffRange)
					{
						closestEnemies.Add(go);
						minDist = curDistance;
					}
				}
				if(closestEnemies.Count > 0){
					soundScript.PlaySawnOffShot();
					sawnOffAmmoInCLip -= 1;
					PlayerPrefs.SetInt("sawnOffAmmoInClip", sawnOffAmmoInCLip);
				
				}

				for(int i = closestEnemies.Count-1 ; i >= 0 ; i--){
					//fire for each one big damage
					distance = sawnOffDamage;
					if(closestEnemies[i] != null){
						closestEnemyScript = closestEnemies[i].GetComponent<EnemyScript> ();
						closestEnemyScript.getShot (distance);
						//remove this enemy from the list after it fires
						closestEnemies.Remove(closestEnemies[i]);
					}
				}
		}
		else if(sawnOffAmmoOwned > 0){
			if(!reloading){
				reloading = true;
				StartCoroutine(reloadSawnOff());
			}
		}
		
	}

    /// <summary>
    /// The cop pistol has no ammo. Each call hits at most one enemy whose squared distance is under
    /// 4, which means within 2 units. The sound plays only when an enemy is hit.
    /// </summary>
    public void FirePistol()
    {
        gos = GameObject.FindGameObjectsWithTag("Enemy");
        float distance;
        float minDist = Mathf.Infinity;
        Vector3 currentPos = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 difference = go.transform.position - currentPos;
            float curDistance = difference.sqrMagnitude;
            if (curDistance < copGunRange)
            {
                if (curDistance < minDist)
                {
                    closest = go;
                    minDist = curDistance;
                }

                // Example: at 1.5 units the squared distance is 2.25, so the damage is 9 − 2.25 =
                // 6.75.
                distance = copGunDamage - curDistance;
                soundScript.PlayPistolShot();		//sound fx for pistol
                closestEnemyScript = closest.GetComponent<EnemyScript>();
                closestEnemyScript.getShot(distance);
                // The loop stops at the first enemy in range, in gos order. closest is therefore
                // that enemy, not the nearest of all.
                break;
            }
        }
    }

    /// <summary>
    /// Uses the same targeting as FirePistol, but each hit costs one round from the clip, and a
    /// miss costs nothing. An empty clip with spare ammo starts reloadDEagle instead of firing.
    /// </summary>
    public void FiredEagle()
    {
        if (desertEagleCurrentAmmoInClip > 0)
        {
            gos = GameObject.FindGameObjectsWithTag("Enemy");
            float distance;
            float minDist = Mathf.Infinity;
            Vector3 currentPos = transform.position;
            foreach (GameObject go in gos)
            {
                Vector3 difference = go.transform.position - currentPos;
                float curDistance = difference.sqrMagnitude;
                if (curDistance < desertEagleRange)
                {
                    if (curDistance < minDist)
                    {
                        closest = go;
                        minDist = curDistance;
                    }

                    // Example: at 2 units the squared distance is 4, so the damage is 12 − 4 = 8.
                    distance = desertEagleDamage - curDistance;
					soundScript.PlaydEagleShot();		//sound fx for dEagle
                    closestEnemyScript = closest.GetComponent<EnemyScript>();
                    closestEnemyScript.getShot(distance);
                    desertEagleCurrentAmmoInClip -= 1;
                    // The clip count is written under its own key, but Start sets clips from the
                    // clip size and does not read this key.
                    PlayerPrefs.SetInt("dEagleAmmoInClip", desertEagleCurrentAmmoInClip);
                    break;
                }
            }
        }
        else
        {
            if (desertEagleOwnedAmmo > 0)
            {
                if(!reloading){
                    reloading = true;
                    StartCoroutine(reloadDEagle());
                }
            }
        }
    }

    /// <summary>
    /// The colt follows the same single-target path as the desert eagle, with a 6-round clip and 20
    /// base damage.
    /// </summary>
    public void FireColt()
    {
        if (coltAmmoInCLip > 0)
        {
            if(isTutorial){
                // Needs an object tagged "Player" with tut_Player. The reference stays in
                // tutScript for later shots.
                tutScript = GameObject.FindGameObjectWithTag("Player").GetComponent<tut_Player>();
            }
            gos = GameObject.FindGameObjectsWithTag("Enemy");
            float distance;
            float minDist = Mathf.Infinity;
            Vector3 currentPos = transform.position;
            foreach (GameObject go in gos)
            {
                Vector3 difference = go.transform.position - currentPos;
                float curDistance = difference.sqrMagnitude;
                if (curDistance < coltRange)
                {
                    if (curDistance < minDist)
                    {
                        closest = go;
                        minDist = curDistance;
                    }

                    distance = coltDamage - curDistance;
					soundScript.playColtShot();		//sound fx for colt
                    closestEnemyScript = closest.GetComponent<EnemyScript>();
                    closestEnemyScript.getShot(distance);
                    coltAmmoInCLip -= 1;
                    PlayerPrefs.SetInt("coltAmmoInClip", coltAmmoInCLip);
                    // The colt is the only gun that saves PlayerPrefs straight after a shot.
                    PlayerPrefs.Save();
                    if(tutScript != null){
                        // Tells the tutorial that the player has landed a hit.
                        tutScript.hasShot = true;
                    }
                    break;
                }
            }
        }
        else
        {
            if (coltAmmoOwned > 0)
            {
                if(!reloading){
                    reloading = true;
                    StartCoroutine(reloadColt());
                }
            }
        }
    }

    // Update is called once per frame
    public void Update () {

        //if not reloading, print the ammo count
        if (!reloading)
        {
            // Runs every frame. Gun 0 shows "*" because the pistol keeps no count, and the other
            // guns show clip/owned, for example "4/12".
            if (PlayerPrefs.GetInt("EquippedGun") == 0)
            {
                ammo.text = "*";
            }
            if (PlayerPrefs.GetInt("EquippedGun") == 1)
            {
                ammo.text = desertEagleCurrentAmmoInClip.ToString() + "/" + desertEagleOwnedAmmo.ToString();
            }
            if (PlayerPrefs.GetInt("EquippedGun") == 2)
            {
                ammo.text = coltAmmoInCLip.ToString() + "/" + coltAmmoOwned.ToString();
            }
			if (PlayerPrefs.GetInt("EquippedGun") == 3)
			{
				ammo.text = sawnOffAmmoInCLip.ToString() + "/" + sawnOffAmmoOwned.ToString();
			}
			if (PlayerPrefs.GetInt("EquippedGun") == 4)
			{
				ammo.text = spasAmmoInClip.ToString() + "/" + spasAmmoOwned.ToString();
			}
        }	
	}
    /// <summary>
    /// Shows the reload text and plays the sound at once. After dEagleReloadTime seconds, it moves
    /// rounds from the owned pool into the clip.
    /// </summary>
    public IEnumerator reloadDEagle()
    {
        //for the x seconds it takes to reload the dEagle;
        ammo.text = "RELOADING!!";
        soundScript.PlayReload();
        yield return new WaitForSeconds(dEagleReloadTime);

        // The clip is replaced rather than topped up, which fits because reloads start only on an
        // empty clip. Example: with 10 owned the clip becomes 10 and owned becomes 0. With 40
        // owned the clip becomes 15 and owned becomes 25.
        if (desertEagleOwnedAmmo < desertEagleClipSize)
        {
            desertEagleCurrentAmmoInClip = desertEagleOwnedAmmo;
            desertEagleOwnedAmmo = 0;
            PlayerPrefs.SetInt("dEagleOwnedAmmo", desertEagleOwnedAmmo);
            PlayerPrefs.Save();
        }
        else
        {
            desertEagleCurrentAmmoInClip = desertEagleClipSize;
            desertEagleOwnedAmmo -= desertEagleClipSize;     
            PlayerPrefs.SetInt("dEagleOwnedAmmo", desertEagleOwnedAmmo);
            PlayerPrefs.Save();
        }

        // Clearing the flag lets Update show the counts again and allows the next reload to start.
        reloading = false;
    }

    /// <summary>
    /// Follows the same flow as reloadDEagle, using the colt's six-round clip.
    /// </summary>
    public IEnumerator reloadColt()
    {
        ammo.text = "RELOADING!!";
        soundScript.PlayReload();
        yield return new WaitForSeconds(coltReloadTime);
  
        if (coltAmmoOwned < coltClipSize)
        {
            coltAmmoInCLip = coltAmmoOwned;
            coltAmmoOwned = 0;
            if(!isTutorial){
                PlayerPrefs.SetInt("coltOwnedAmmo", coltAmmoOwned);
                PlayerPrefs.Save();
            }
        }
        else
        {
            coltAmmoInCLip = coltClipSize;
            // Example: with 10 owned the clip becomes 6 and owned drops to 4.
            coltAmmoOwned -= coltClipSize;
            if (!isTutorial)
            {
                PlayerPrefs.SetInt("coltOwnedAmmo", coltAmmoOwned);
                PlayerPrefs.Save();
            }
        }        

        reloading = false;
    }

	/// <summary>
	/// Example: with only 1 shell owned, the clip gets 1 and owned becomes 0.
	/// </summary>
	public IEnumerator reloadSawnOff(){
        ammo.text = "RELOADING!!";
        soundScript.PlayReload();
        yield return new WaitForSeconds(sawnOffReloadTime);
  
		if(sawnOffAmmoOwned < sawnOffClipSize){
			sawnOffAmmoInCLip = sawnOffAmmoOwned;
			sawnOffAmmoOwned = 0;
			PlayerPrefs.SetInt("sawnOffOwnedAmmo", sawnOffAmmoOwned);
			PlayerPrefs.Save();
		}
		else{
			sawnOffAmmoInCLip = sawnOffClipSize;
			sawnOffAmmoOwned -= sawnOffClipSize;
			PlayerPrefs.SetInt("sawnOffOwnedAmmo", sawnOffAmmoOwned);
			PlayerPrefs.Save();
		}
		reloading = false;
	}

    /// <summary>
    /// Uses a separate spas reload sound. Otherwise it matches the other reloads.
    /// </summary>
    private IEnumerator reloadSpas(){
        ammo.text = "RELOADING!!";
        soundScript.PlaySpasReload();
        yield return new WaitForSeconds(spasReloadTime);
  
		if(spasAmmoOwned < spasClipSize){
			spasAmmoInClip = spasAmmoOwned;
			spasAmmoOwned = 0;
			PlayerPrefs.SetInt("spasOwnedAmmo", spasAmmoOwned);
			PlayerPrefs.Save();
		}
		else{
			spasAmmoInClip = spasClipSize;
			spasAmmoOwned -= spasClipSize;
			PlayerPrefs.SetInt("spasOwnedAmmo", spasAmmoOwned);
			PlayerPrefs.Save();
		}
		reloading = false;
	}

    /// <summary>
    /// Adds only to the owned pool, not the clip, and saves at once so pickups last across
    /// sessions. The readout updates on the next frame.
    /// </summary>
    public void AddDeagleAmmo(int ammoToAdd)
    {
        desertEagleOwnedAmmo += ammoToAdd;
        PlayerPrefs.SetInt("dEagleOwnedAmmo", desertEagleOwnedAmmo);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Adds to the owned pool and saves at once, even in tutorial mode.
    /// </summary>
    public void AddColtAmmo(int ammoToAdd)
    {
        coltAmmoOwned += ammoToAdd;
        PlayerPrefs.SetInt("coltOwnedAmmo", coltAmmoOwned); 
        PlayerPrefs.Save();
    }

	/// <summary>
	/// Adds to the owned pool and saves at once.
	/// </summary>
	public void AddSawnOffAmmo(int ammoToAdd){
		sawnOffAmmoOwned += ammoToAdd;
		PlayerPrefs.SetInt("sawnOffOwnedAmmo", sawnOffAmmoOwned);
		PlayerPrefs.Save();

	}

    /// <summary>
    /// Adds to the owned pool and saves at once.
    /// </summary>
    public void AddSpasAmmo(int ammoToAdd){
        spasAmmoOwned += ammoToAdd;
        PlayerPrefs.SetInt("spasOwnedAmmo", spasAmmoOwned);
        PlayerPrefs.Save();
    }
}
