/*
 * Turns taps on 3D on-screen buttons into player actions. A raycast from the tap that hits a
 * collider named up, down, left or right moves the Player-tagged object one unit along that axis,
 * and a hit on fire calls its Weapon's Fire.
 */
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
					// Translate without a space argument moves in the object's local space, one
					// unit per tap rather than per second.
					GameObject.FindGameObjectWithTag("Player").transform.Translate(Vector3.up);
				}
				if(hit.transform.name == "down")
				{
					GameObject.FindGameObjectWithTag("Player").transform.Translate(Vector3.down);
				}
				if(hit.transform.name == "left")
				{
					GameObject.FindGameObjectWithTag("Player").transform.Translate(Vector3.left);
				}
				if(hit.transform.name == "right")
				{
					GameObject.FindGameObjectWithTag("Player").transform.Translate(Vector3.right);
				}
				if(hit.transform.name == "fire")
				{
					GameObject.FindGameObjectWithTag("Player").GetComponent<Weapon>().Fire();
				}
			}
		}
	}
}
