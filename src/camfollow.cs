using UnityEngine;

public class camfollow : MonoBehaviour {

	// The camera view and angle in use. Camcheck overrides the view for a while, then restores it.
	public static int camview;
	public static float angle;
}
