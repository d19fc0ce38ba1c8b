/*
 * Shows the level-fail panel. Start requests an ad and, unless the level is marked complete, flags
 * the failure, moves the driving controls away, then sizes and fades in the panel. Update
 * hit-tests each click against the Home, Moregames and Restart textures.
 */
using UnityEngine;

public class Levelfail : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
        PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
        // Skipped once a completion is recorded; the failed flag set here makes Levelcomplete's
        // Start skip its panel.
        if (PlayerPrefs.GetString("isLevelCompleted") != "true")
        {
            PlayerPrefs.SetString("isLevelFailed", "true");
            GameObject.Find("Left").transform.position = new Vector3(10, 0, 0);
            GameObject.Find("Accel").transform.position = new Vector3(10, 0, 0);
            GameObject.Find("Right").transform.position = new Vector3(10, 0, 0);
            GameObject.Find("Basetexture").transform.position = new Vector3(10, 0, 0);
            // Each child's guiTexture is resized for the screen width through Guitexscale; Bg is
            // then stretched to the full screen.
            foreach (Transform child in transform)
            {

                float buttonwidth = child.guiTexture.pixelInset.width;
                float buttonheight = child.guiTexture.pixelInset.height;
                Guitexscale.buttoncalculations(buttonwidth, buttonheight, 1280f, 720f);
                child.guiTexture.pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
            }
            GameObject.Find("Bg").guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

            // Short tweens with staggered delays bring in the buttons, the Box and a
            // half-transparent Bg within about a third of a second.
            iTween.MoveTo(GameObject.Find("Home").gameObject, iTween.Hash("y", 0.11, "time", 0.1f, "delay", 0.15, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Moregames").gameObject, iTween.Hash("y", 0.11, "time", 0.1f, "delay", 0.18, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Restart").gameObject, iTween.Hash("y", 0.3, "time", 0.1f, "delay", 0.17, "easetype", "easeOutExpo"));
            iTween.FadeTo(GameObject.Find("Box").gameObject, iTween.Hash("alpha", 1, "y", Screen.width / 0.5f, "time", 0.1f, "delay", 0.2, "easetype", "easeOutExpo"));
            iTween.FadeTo(GameObject.Find("Bg").gameObject, iTween.Hash("alpha", 0.5, "time", 0.1f, "delay", 0.12, "easetype", "easeOutExpo"));


            Invoke("delayrunaction", 0.2f);
        }
        
    }

    void delayrunaction()
    {
        print(" add in Level Fail");
    }
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0)) 
        {
            clickcontrol(Input.mousePosition);
        }
	}

	/// <summary>
	/// Runs on every click, even when Start skipped the panel. Each button is looked up by name and
	/// tested against its on-screen rectangle, so a point inside several rectangles triggers each
	/// of them.
	/// </summary>
	void clickcontrol (Vector2 pos) {

		if(GameObject.Find("Home").guiTexture.GetScreenRect().Contains(pos)) {
			Application.LoadLevel("MenuPage");
		}

		if(GameObject.Find("Moregames").guiTexture.GetScreenRect().Contains(pos)) {
				print("more gamnesss");
            PromiseAdsManager.Instance.ShowMoreGamesNew(); 
		}

        if (GameObject.Find("Restart").guiTexture.GetScreenRect().Contains(pos))
        {
            print("replay clicked");
            // Reloads the scene that is loaded now, restarting the same level.
            Application.LoadLevel(Application.loadedLevelName);
        }
	}
}
