/*
 * Plays a camera intro: the camera starts at Campoint1, then jumps to Campoint2 and Campoint3 a
 * second apart, always facing Playerbody, then hands over to camfollow and disables itself.
 */
using UnityEngine;

public class Intro : MonoBehaviour {

	int i = 1;

	// Use this for initialization
	void Start () {
		transform.position = GameObject.Find("Campoint1").transform.position;
		transform.LookAt(GameObject.FindWithTag("Playerbody").transform);
		// Find Gameobject With Tag
		InvokeRepeating("Changecam", 1, 1);


	}
	

	void Changecam () {
		i++;
		if(i < 4) {
			transform.position = GameObject.Find("Campoint"+i).transform.position;
			transform.LookAt(GameObject.FindWithTag("Playerbody").transform);
		}

		if(i == 4) {
			GetComponent<camfollow>().enabled = true;
			GetComponent<Intro>().enabled = false;
		}
	}
}
