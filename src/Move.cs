using UnityEngine;

public class Move : MonoBehaviour {

	// The level timer stops while changecamera is true.
	public static bool changecamera;
	public static int finishcount;

	// Use this for initialization
	void Start () {
		// Static, so it would outlive a level load.
		finishcount = 0;
	}

	void OnTriggerEnter (Collider col) {

		if(col.gameObject.tag == "Finish") {
			finishcount++;
			Leveltarget.mee.Checklevelcomplete();
		}
	}
}
