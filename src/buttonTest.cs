/*
 * Logs a debug message whenever it receives OnClick. Update does nothing.
 */
using UnityEngine;

public class buttonTest : MonoBehaviour {

	void OnClick () {
	
		Debug.Log ("CLocked me!!");
	}

	void Update () {
	
	}
}
