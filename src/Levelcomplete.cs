/*
 * Shows the level-complete panel. Awake hides it and requests an ad. Start, only for a level
 * marked completed and not failed, animates the panel in, scales its textures, unlocks the next
 * level and adds a money reward. Update turns clicks on the buttons into scene loads or the
 * more-games call.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {

	public Transform Levelgroup;
    public GameObject levelComplet_bg, nextplay_btn, retry_btn, home_btn,moreGames_btn;
    GameObject Levelscore, Totalscore;

    /// <summary>
    /// Runs before Start, so the panel begins faded out with its buttons below view; the near-zero
    /// time makes this almost instant. If Start's check fails, the panel stays this way.
    /// </summary>
    void Awake()
    {
        iTween.FadeTo(levelComplet_bg.gameObject, iTween.Hash("alpha", 0, "time", 0.0001f));
        iTween.MoveTo(home_btn.gameObject, iTween.Hash("y", -5, "time", 0.0001f));
        iTween.MoveTo(retry_btn.gameObject, iTween.Hash("y", -5, "time", 0.0001f));
        iTween.MoveTo(nextplay_btn.gameObject, iTween.Hash("y", -5, "time", 0.0001f));
        iTween.MoveTo(moreGames_btn.gameObject, iTween.Hash("y", -5, "time", 0.0001f));

        PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
    }

	// Use this for initialization
    void Start()
    {
        // Both flags are strings in PlayerPrefs; Levelfail sets isLevelFailed to "true", which
        // skips this whole block.
        if (PlayerPrefs.GetString("isLevelCompleted") == "true" && PlayerPrefs.GetString("isLevelFailed") == "false")
        {
            Levelscore = GameObject.Find("Levelscore");
            Totalscore = GameObject.Find("Totalscore");
            audio.Play();

            iTween.FadeTo(levelComplet_bg.gameObject, iTween.Hash("alpha", 1, "time", 1f, "delay", 0.2f, "easetype", "easeOutExpo"));
            iTween.MoveTo(home_btn.gameObject, iTween.Hash("y", -2.25, "time", 1f, "delay", 0.5f, "easetype", "easeOutExpo"));
            iTween.MoveTo(retry_btn.gameObject, iTween.Hash("y", -2.25, "time", 1f, "delay", 0.7f, "easetype", "easeOutExpo"));
            iTween.MoveTo(nextplay_btn.gameObject, iTween.Hash("y", -2.25, "time", 1f, "delay", 0.9f, "easetype", "easeOutExpo"));
            iTween.MoveTo(moreGames_btn.gameObject, iTween.Hash("y", -2.25, "time", 1f, "delay", 1.1f, "easetype", "easeOutExpo"));

            iTween.MoveTo(Levelscore, iTween.Hash("x", 0.35, "time", 0.1, "delay", 1, "easetype", "easeOutExpo"));
            iTween.MoveTo(Totalscore, iTween.Hash("x", 0.6, "time", 0.1, "delay", 1, "easetype", "easeOutExpo"));

            // Each child needs a guiTexture; it is resized to the current screen width through
            // Guitexscale, and its inset moves to the origin.
            foreach (Transform child in Levelgroup)
            {

                float buttonwidth = child.guiTexture.pixelInset.width;
                float buttonheight = child.guiTexture.pixelInset.height;
                Guitexscale.buttoncalculations(buttonwidth, buttonheight, 1280f, 720f);
                child.guiTexture.pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
            }

            // Integer division, so a 1280-wide screen gives a font size of 32.
            Levelscore.guiText.fontSize = Screen.width / 40;
            Totalscore.guiText.fontSize = Screen.width / 40;
            Levelscore.guiText.text = "" + Leveltarget.mee.Levelscore;

            // Unlocks only when this level is the highest unlocked one, so replaying an earlier
            // level adds nothing.
            if (Leveltarget.currentlevel == PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
            {
                PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1);
            }

            float total = 0;
            // Example: Levelscore 100 and Timeseconds 60 give 250 when Finishedtime is above 30,
            // else 200; exactly 30 still gives 200.
            if (Leveltarget.mee.Finishedtime > (Leveltarget.mee.Timeseconds / 2))
            {
                total = Leveltarget.mee.Levelscore * 2.5f;
            }
            else
            {
                total = Leveltarget.mee.Levelscore * 2f;
            }


            Totalscore.guiText.text = "" + total;

            // The cast drops the fraction: a score of 3 gives 7.5, which adds 7.
            PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + (int)total);

            InvokeRepeating("submitScore", 1.0f, 1.0f);

            Invoke("delayrunaction",0.4f);
        }
    }

    void delayrunaction()
    {
        print(" add in Level complete");
    }

    void submitScore()
    {
    }

	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            // Buttons are found by a raycast from the main camera through the click point and
            // matched by the hit collider's object name.
            Ray btnClicked = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit BtnRayHit;

            if (Physics.Raycast(btnClicked, out BtnRayHit, 10000.0f))
            {
				if(BtnRayHit.collider.gameObject.name == "NextBtn") {
                    // Level 10 leaves islevelcomplete false before returning to the menu; every
                    // other level sets it true.
                    if (Leveltarget.currentlevel != 10)
                    {
                        MenuPage.islevelcomplete = true;
                    }
                    else
                    {
                        MenuPage.islevelcomplete = false;
                    }
					Application.LoadLevel("MenuPage");

				}

				if(BtnRayHit.collider.gameObject.name == "RetryBtn") {
					Application.LoadLevel("LEVEL"+Leveltarget.currentlevel);
				}

				if(BtnRayHit.collider.gameObject.name == "HomeBtn") {
					Application.LoadLevel("MenuPage");
				}
                if (BtnRayHit.collider.gameObject.name == "MoreGamesBtn")
                {
                    PromiseAdsManager.Instance.ShowMoreGamesNew();
                    print("more games");
                }
            }
        }
    }
}
