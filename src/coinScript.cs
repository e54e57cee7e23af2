/*
 * Moves a coin upward at a fixed speed until vacuum mode starts. From then on it homes in on the
 * object tagged "Player", speeding up as it goes.
 */
using UnityEngine;

public class coinScript : MonoBehaviour {

	public Vector2 speed;
    public float vacuumSpeed;
	public Vector2 direction;
    public bool isVacuum;

    GameStateManager gamemanager;
    GameObject target;

	// Use this for initialization
	void Start () {
        vacuumSpeed = 2.0f;
        target = GameObject.FindGameObjectWithTag("Player");
        gamemanager = GameObject.Find("GameManager").GetComponent<GameStateManager>();
        isVacuum = false;
		speed = new Vector2(0, 2.0f);
		direction = new Vector2(0, 1f);
	}
	
	// Update is called once per frame
	void Update () {

        // The flag latches: once the GameManager reports a vacuum, this coin keeps homing even if
        // the manager's flag is cleared later.
        if (gamemanager != null && gamemanager.isVacuum)
        {
            isVacuum = true;
        }

        if (isVacuum && target != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, vacuumSpeed * Time.deltaTime);
            // Speed grows by 2.5 units per second each second, so it goes from 2.0 to about 4.5
            // after one second.
            vacuumSpeed += 2.5f * Time.deltaTime;
        }
        else
        {

            Vector3 movement = new Vector3(
            speed.x * direction.x,
            speed.y * direction.y,
            0);

            // Scaling by frame time makes the speed per second rather than per frame, so it is 2
            // units upward each second.
            movement *= Time.deltaTime;
            transform.Translate(movement);

        }
  
	}
}
