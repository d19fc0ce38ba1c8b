using UnityEngine;

public class Drag : MonoBehaviour {

	// Set by Leveltarget when the level is complete.
	public static bool Isbrake;
}
