/*
 * Moves the object each frame by Speed times Direction per second and destroys it once its x
 * position reaches 15.
 */
using UnityEngine;

public class runright : MonoBehaviour {

    public Vector2 Speed = new Vector2();
    public Vector2 Direction = new Vector2();

	// Use this for initialization
	void Start () {
        // Each instance gets a random horizontal speed between 1.5 and 4 units per second. Speed.y
        // keeps its inspector value.
        Speed.x = Random.Range(1.5f, 4.0f);
	}
	
	// Update is called once per frame
	void Update () {

        Vector2 movement = new Vector2(
            Speed.x * Direction.x,
            Speed.y * Direction.y);

        movement *= Time.deltaTime;
        transform.Translate(movement);

        if (transform.position.x >= 15.0f)
        {
            Destroy(gameObject);
        }
	}
}
