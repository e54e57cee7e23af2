using UnityEngine;

/// <summary>
/// In level 12 the Player object carries this component, and tests read hasShot from it.
/// </summary>
public class tut_Player : MonoBehaviour
{
	public bool hasShot;//set by the weapon once the player hits something in the tutorial
}
