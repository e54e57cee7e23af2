using UnityEngine;

public class GUISizer
{
	//the GUI is laid out for an 800 x 480 screen
	private static float WIDTH = 800;
	private static float HEIGHT = 480;

	private static Matrix4x4 savedMatrix;

	public static void BeginGUI()
	{
		savedMatrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / WIDTH, Screen.height / HEIGHT, 1));
	}

	public static void EndGUI()
	{
		GUI.matrix = savedMatrix;
	}
}
