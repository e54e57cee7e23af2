using UnityEngine;

public class OnscreenControls : MonoBehaviour
{
	Ray ray;
	RaycastHit hit;

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform.name == "up")
				{
				}
				if(hit.transform.name == "down")
				{
				}
				if(hit.transform.name == "left")
				{
				}
				if(hit.transform.name == "right")
				{
				}
				if(hit.transform.name == "fire")
				{
				}
			}
		}
	}
}
