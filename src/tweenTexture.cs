using UnityEngine;

public class tweenTexture : MonoBehaviour {

	public static tweenTexture mee;

	void Awake () {
		mee = this;
	}

	/// <summary>
	/// Fades in the level-1 hints that Leveltarget hides when they are tapped.
	/// </summary>
	public void Fistlevel () {
		foreach(string hint in new string[]{"Finger","Brake","Finger1"}) {
			iTween.FadeTo(GameObject.Find(hint),iTween.Hash("alpha",0.5,"time",0.5,"delay",4,"easeType","easeOutExpo"));
		}
	}
}
