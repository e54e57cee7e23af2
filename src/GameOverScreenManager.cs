/*
 * Keeps the run-again prompt hidden and unclickable until the GameStateManager found by the
 * GameManager tag reports game over. It then shows the prompt and plays this object's audio once.
 * After that, a click raycast against 3D colliders loads scene 6 when the object named yes is hit
 * and scene 0 when no is hit.
 */
using UnityEngine;

public class GameOverScreenManager : MonoBehaviour
{
	public GameObject RunAgainTex;
	public GameObject YesTex;
	public GameObject NoTex;

	/// <summary>
	/// Latches once the prompt is shown, so the reveal and sound happen on one frame only and
	/// clicks are only handled afterwards.
	/// </summary>
	private bool gameOver;

	private GameStateManager gameStateScript;

	private Ray ray;
	private RaycastHit hit;

	public void Awake()
	{
		RunAgainTex.renderer.enabled = false;
		YesTex.renderer.enabled = false;
		NoTex.renderer.enabled = false;
		YesTex.collider.enabled = false;
		NoTex.collider.enabled = false;

		gameStateScript = GameObject.FindWithTag("GameManager").GetComponent<GameStateManager>();
		gameOver = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gameStateScript.gameOver == true && gameOver == false)
		{
			RunAgainTex.renderer.enabled = true;
			YesTex.renderer.enabled = true;
			NoTex.renderer.enabled = true;
			YesTex.collider.enabled = true;
			NoTex.collider.enabled = true;
			audio.Play();
			gameOver = true;
		}
		//check if yes or no box is clicked
		if (Input.GetMouseButtonDown(0) && gameOver == true)
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform.name == "yes")
				{
					Application.LoadLevel(6);
				}
				if(hit.transform.name == "no")
				{
					Application.LoadLevel(0);
				}
			}
		}
	}
}
