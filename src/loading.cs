using UnityEngine;

public class loading : MonoBehaviour {

	// Set by MenuPage before this scene is loaded.
	public static string levelname;

	// Use this for initialization
	void Start () {
		Application.LoadLevel(levelname);
	}
}
