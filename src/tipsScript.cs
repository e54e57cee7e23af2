using UnityEngine;
using System.Collections;

public class tipsScript : MonoBehaviour {

	public GameObject[] tips;
	
	public bool waiting;
	// Use this for initialization
	void Start () {
		
		//Only ever display one tip!
		int randomTip = Random.Range(0,tips.Length);
		// Integer Random.Range excludes its maximum, so any tip can be chosen. An empty tips array
		// throws here.
		tips[randomTip].SetActive(true);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// waiting stays true through the coroutine's five-second wait, so only one rotation runs
		// at a time.
		if(waiting==false)
		{
			StartCoroutine(PickATip());
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			PlayerPrefs.SetInt("hasWatchedTut", 1); //We have now watched the tutorial
			PlayerPrefs.Save();
			Application.LoadLevel(6);
		}
		
	}
	
	public IEnumerator PickATip()
	{
		waiting = true;
		yield return new WaitForSeconds(5);
		foreach(GameObject go in tips)
		{
			go.SetActive(false);
		}
		
		int randomTip = Random.Range(0,tips.Length);
		tips[randomTip].SetActive(true);
		waiting = false;
	}
}
