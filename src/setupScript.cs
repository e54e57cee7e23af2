using UnityEngine;

public class setupScript : MonoBehaviour {

    //setup script will mostly hold the starting values for the entire game

    // Use this for initialization
    void Start () {

        //if playerprefs doesnt have any hourglass values, then setup new ones!
        if(!PlayerPrefs.HasKey("HourGlassLevel")){
            PlayerPrefs.SetFloat("HourGlassLevel", 1.0f);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("vacuumLevel"))
        {
            PlayerPrefs.SetFloat("vacuumLevel", 1.0f);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("MultiplierLevel"))
        {
            PlayerPrefs.SetFloat("MultiplierLevel", 1.0f);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("BonusLevel"))
        {
            // Stored as an int while the other levels are floats. Reads must use the same type.
            PlayerPrefs.SetInt("BonusLevel", 10);
            PlayerPrefs.Save();
        }

        //the cop gun is owned from the start
        if (!PlayerPrefs.HasKey("copGunBought"))
        {
            // 1 marks the gun as owned.
            PlayerPrefs.SetInt("copGunBought", 1);
            PlayerPrefs.Save();
        }

        //tut shiz
        if(!PlayerPrefs.HasKey("hasWatchedTut")){
            PlayerPrefs.SetInt("hasWatchedTut", 0);
            PlayerPrefs.Save();
        }

        //unlocked levels
        if (!PlayerPrefs.HasKey("unlocked500")){
            // 0 means locked.
            PlayerPrefs.SetInt("unlocked500", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("unlocked1000"))
        {
            PlayerPrefs.SetInt("unlocked1000", 0);
            PlayerPrefs.Save();
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
