using UnityEngine;
using System.Collections;

public class Camcheck : MonoBehaviour {

	public static bool iscamcheck, issubway, isnearfinish;
    int camvalue;


	// Use this for initialization
	void Start () {
		
		iscamcheck = false;
		issubway = false;
		isnearfinish = false;
		

	}
	

	void OnTriggerEnter (Collider col) {

		if(col.gameObject.tag == "Camtrigger") {
			// Saved so waitforcam can put the camera view back after the timed override; not while
			// one runs, as the view then holds the override.
			if(!iscamcheck)
				camvalue = camfollow.camview;
			StartCoroutine(waitforcam());
		}
		if(col.gameObject.tag == "Subwayenter") {
			issubway = true;
		}

		if(col.gameObject.tag == "Subwayexit") {
			issubway = false;
		}

		if(col.gameObject.tag == "Nearfinish") {
			isnearfinish = true;
		}
	}


	IEnumerator waitforcam () {

		// The int overload excludes the maximum, so this is 4 or 5 seconds. The same number is
		// also written into camview for the override.
		int timecount = Random.Range(4, 6);
		iscamcheck = true;
		camfollow.camview = timecount;
		yield return new WaitForSeconds(timecount);
		camfollow.angle = 0;
		camfollow.camview = camvalue;
        iscamcheck = false;

        print("asdfasdfasdfasdf");
	}

}
