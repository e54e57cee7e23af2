/*
 * Turns the camera with the device gyroscope, applying the attitude on top of the rotation the
 * camera starts with, and holds still while time scale is 0.
 */
using UnityEngine;

public class GyroCamera : MonoBehaviour
{
	private Gyroscope gyro;
	private Quaternion originalRotation;

	// Use this for initialization
	void Start ()
	{
		gyro = Input.gyro;
		gyro.enabled = true;
		originalRotation = transform.localRotation;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Time.timeScale != 0)
		{
		Quaternion delta = Quaternion.identity;
		// The components are shifted one place (w from x, x from y, y from z, z from w), then
		// rotated 90 degrees about X before use.
		delta.w = gyro.attitude.x;
		delta.x = gyro.attitude.y;
		delta.y = gyro.attitude.z;
		delta.z = gyro.attitude.w;

		delta = Quaternion.Euler(90, 0, 0) * delta;
		transform.localRotation = originalRotation * delta;

		if (delta.x >= originalRotation.x + 2)
		{
			delta.x = 2;
		}

		if (delta.y >= originalRotation.y + 2)
		{
			delta.y = 2;
		}
		}
	}
}
