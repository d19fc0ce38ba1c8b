using UnityEngine;

public class Goodstransfer : MonoBehaviour {

	public static Goodstransfer mee;
	// Where the goods are unloaded.
	public Transform target;

	void Awake () {
		mee = this;
	}

	public void Moveposition () {
		transform.position = target.position;
	}
}
