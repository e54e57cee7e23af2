using UnityEngine;

public class MainMenu : MonoBehaviour
{
	private Ray ray;
	private RaycastHit hit;

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				//the tips come first until the tutorial has been watched
				if(hit.transform.name == "playButton")
				{
					if (PlayerPrefs.GetInt("hasWatchedTut") == 0)
					{
						Application.LoadLevel(2);
					}
					else
					{
						Application.LoadLevel(6);
					}
				}
				if(hit.transform.name == "shopButton")
				{
					Application.LoadLevel(3);
				}
				if(hit.transform.name == "coinsButton")
				{
					PlayerPrefs.SetInt("ShopGetMoreCoinsOpen", 1);
					PlayerPrefs.Save();
					Application.LoadLevel(3);
				}
			}
		}
	}
}
