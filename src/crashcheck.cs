using UnityEngine;

public class crashcheck : MonoBehaviour {

	public static bool iscrashed;

	// Use this for initialization
	void Start () {
		iscrashed = false;
	}

	void OnCollisionEnter (Collision col) {

		// The same two steps Leveltarget takes when time runs out.
		if(!iscrashed) {
			iscrashed = true;
			Leveltarget.mee.Checkcrash();
		}
	}
}
