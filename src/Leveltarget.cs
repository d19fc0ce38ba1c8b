/*
 * Runs one train level's session: it resets the completion flags, scales GUI textures to the
 * screen, hides the driving controls for three seconds and reads the level number from the scene
 * name. Update counts the timer down, and OnGUI turns the time left into an mm:ss string and
 * raises a crash when it rounds to zero. Checklevelcomplete and Checkcrash start coroutines that
 * hide the controls and, after a delay, show the completion popup or enable Levelfail. The static
 * mee holds this instance so other code can reach it. Clicks are hit-tested against the pause
 * menu, the popup and the tutorial textures.
 */
using UnityEngine;
using System.Collections;
using com.freak.promise;
using System;

public  class  Leveltarget : MonoBehaviour {
	
	/// <summary>
	/// The level completes only when Move.finishcount equals this value exactly.
	/// </summary>
	public int count;
	public Transform pausesetup;
	public Transform levelcompletepopup;
	
	private Texture2D pause;
	private Texture2D Timerbg;
	
	/// <summary>
	/// Set on the first Checkcrash so that waitforlevelfail starts at most once; it is never reset.
	/// </summary>
	private bool isonetime;
	
	private bool starttimer;
	
	/// <summary>
	/// These statics outlive a scene load, so Start resets them for each level.
	/// </summary>
	public static bool islevelcomplete;
	public static bool ispaused;
	
	public static int currentlevel;
	/// <summary>
	/// Starting countdown in seconds, copied into targetseconds in Start.
	/// </summary>
	public int Timeseconds;
	
	private Vector3 leftpos;
	private Vector3 rightpos;
	private Vector3 accelpos;
	private Vector3 basetex;
	public static Leveltarget mee;
	private GameObject Goodsobj;
	public int Levelscore;
	public float Finishedtime;
	
	public bool Isfirst;
	void Awake()
	{
		// Levelfail stays disabled until waitforlevelfail enables it, and that happens only if the
		// level is not complete.
		GameObject.Find("Levelfail").GetComponent<Levelfail>().enabled=false;
	}

	// Use this for initialization
	 void Start () {
		PlayerPrefs.SetString("isLevelCompleted","false");
		PlayerPrefs.SetString("isLevelFailed","false");
		Timerbg = Resources.Load("Timerbg") as Texture2D;
		myFont = Resources.Load("Font/Gobold Bold") as Font;
		
		mee=this;
		ispaused =false;
		targetseconds = Timeseconds;
		
	    // A scene named "LEVEL3" gives Substring(5) = "3", so currentlevel is 3; Restart rebuilds
	    // the name as "LEVEL"+currentlevel. A name shorter than five characters, or one without
	    // digits after them, throws here.
	    currentlevel = int.Parse (Application.loadedLevelName.Substring(5));
		
		islevelcomplete =false;
		
		pause = Resources.Load("Pause") as Texture2D;
		
		// Each child's texture size is passed to Guitexscale.buttoncalculations against a 1280x720
		// reference, and the inset then becomes Screen.width divided by ydashval and zval.
		foreach(Transform pausetext in pausesetup)
		{
			float width =	pausetext.guiTexture.pixelInset.width;
			Guitexscale.buttoncalculations(width ,pausetext.guiTexture.pixelInset.height,1280,720);
			pausetext.guiTexture.pixelInset =new Rect(0,0,Screen.width/Guitexscale.ydashval,Screen.width/Guitexscale.zval);
		}
		
		foreach(Transform pausetext in levelcompletepopup)
		{
			float width =	pausetext.guiTexture.pixelInset.width;
			Guitexscale.buttoncalculations(width ,pausetext.guiTexture.pixelInset.height,1280,720);
			pausetext.guiTexture.pixelInset =new Rect(0,0,Screen.width/Guitexscale.ydashval,Screen.width/Guitexscale.zval);
		}
		
	
		GameObject.Find("PauseBg").guiTexture.pixelInset =new Rect(0,0,Screen.width,Screen.height);
		GameObject.Find("LcBg").guiTexture.pixelInset =new Rect(0,0,Screen.width,Screen.height);
		
		
		leftpos = GameObject.Find("Left").transform.position;
		accelpos = GameObject.Find("Accel").transform.position;
		rightpos = GameObject.Find("Right").transform.position;
		
		basetex = GameObject.Find("Basetexture").transform.position;
		
		hide();
		


		StartCoroutine(waitforcontrol());
		
		if(GameObject.Find("Goods")!=null)
		{
			Goodsobj =  GameObject.Find("Goods");
		}
		
		
		// Level 1 tutorial: the speed lever fades to half alpha after 4 s, and Pauseit slows time
		// at 5 s until the lever is tapped in clickcontrol.
		if(currentlevel==1)
		{
			iTween.FadeTo(GameObject.Find("Speedlever"),iTween.Hash("alpha",0.5,"time",0.5,"delay",4,"easeType","easeOutExpo"));
			Invoke("Pauseit",5);
			tweenTexture.mee.Fistlevel();
			Isfirst =true;
		}
		else
		{
			Isfirst =false;	
		}
	}
	
	void Pauseit()
	{
				GameObject.Find("Speedlever").transform.position =new Vector3(0.1f,0.25f,0);
				// The time scale is 0.1 rather than 0, so play crawls instead of freezing; the
				// pause button refuses to open at this speed.
				Time.timeScale =0.1f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0))
		{
			clickcontrol(Input.mousePosition);
		}
		
		// Time.deltaTime scales with timeScale, so the countdown slows during the tutorial and
		// stops while paused at 0. restSeconds mirrors targetseconds for OnGUI.
		if((!Move.changecamera)&&(!islevelcomplete))
		{
		targetseconds -= Time.deltaTime;
		restSeconds = targetseconds;
		}
		
		
	}
	
	
	public void Checklevelcomplete()
	{
		
		if(Move.finishcount==count)
		{ 
		
			StartCoroutine(waitforlevelcomplete());
			// Captured at once, while the popup coroutine waits 8 s.
			Finishedtime =restSeconds;
             Debug.Log("Level Completed");
			PlayerPrefs.SetString("isLevelCompleted","true");
			
		}
		
		// Runs on every call, complete or not, except when Trainnumber is 1 or 4.
		if((MenuPage.Trainnumber==1)||(MenuPage.Trainnumber==4))
		{	
			
		}
		else
		{
			Goodstransfer.mee.Moveposition();
		}
	}
	public void Checkcrash()
	{
		print("LevelfailIs levelcomplete"+islevelcomplete);
		if(!isonetime)
		{
		StartCoroutine(waitforlevelfail());
		isonetime=true;
		}
	}
	
	void hide()
	{
		GameObject.Find("Controls").transform.position =new Vector3(10f,0,0);
		GameObject.Find("Controllersetup").transform.position =new Vector3(10f,0,0);
		GameObject.Find("Controller").guiTexture.enabled =false;
	}
	void unhide()
	{
		GameObject.Find("Controls").transform.position =new Vector3(0,0,0);
		GameObject.Find("Controllersetup").transform.position =new Vector3(0,0,0);
		GameObject.Find("Controller").guiTexture.enabled =true;
	}
 	/// <summary>
 	/// The time scale goes back to 1 in case the crash happened while slowed or paused.
 	/// </summary>
 	IEnumerator waitforlevelfail()
	{
		hide();
 		yield return new WaitForSeconds(0.5f);
		Time.timeScale=1;
		if(!islevelcomplete)
		{
			GameObject.Find("Levelfail").GetComponent<Levelfail>().enabled=true;
		}
		
	}
	
	
	
	/// <summary>
	/// After 8 s, islevelcomplete is set, which stops the countdown and the pause button. The rank
	/// texture is chosen by level ("rank/Rank3"), and the background, box and Continue button
	/// animate in with delays of 1, 1.25 and 1.5 s.
	/// </summary>
	IEnumerator waitforlevelcomplete()
	{
		hide();
		Drag.Isbrake =true;
 		yield return new WaitForSeconds(8f);
 		islevelcomplete =true;
		GameObject.Find("LcRank").guiTexture.texture = Resources.Load("rank/Rank"+currentlevel) as Texture2D;
		    iTween.FadeTo(GameObject.Find("LcBox").gameObject,iTween.Hash("alpha",1,"time",1.0f,"delay",1.25,"easetype","easeOutExpo"));
			iTween.FadeTo(GameObject.Find("LcBg").gameObject,iTween.Hash("alpha",1,"time",1.0f,"delay",1,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("LcContinue").gameObject,iTween.Hash("y",0.04f,"time",1.0f,"delay",1.5,"easetype","easeOutExpo"));
		 	Invoke("delayrunaction",2.5f);
	}
	
	
	void delayrunaction()
	{
		print(" add in Level Fail");
	}
	
	/// <summary>
	/// starttimer only gates the timer text in OnGUI; the countdown in Update already runs during
	/// these 3 s.
	/// </summary>
	IEnumerator waitforcontrol()
	{
		hide();
		yield return new WaitForSeconds(3.0f);
		unhide();
		starttimer =true;
		
	}
	
	/// <summary>
	/// Each button is tested on its own, so one click can trigger more than one handler.
	/// </summary>
	void clickcontrol(Vector2 pos)
	{
		if(GameObject.Find("Close").guiTexture.GetScreenRect().Contains(pos))
		{  
			Time.timeScale=1;
			// Stopping it by name works because it was started by name in OnGUI; this cancels a
			// pending freeze if Close is tapped within the first second.
			StopCoroutine("waitforpause");
			iTween.FadeTo(GameObject.Find("PauseBg").gameObject,iTween.Hash("alpha",0,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
			
			iTween.MoveTo(GameObject.Find("PauseTitle").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("PauseHome").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));iTween.MoveTo(GameObject.Find("PauseMoregames").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("PauseRestart").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("Sound").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("Close").gameObject,iTween.Hash("y",-1.5,"time",0.15f,"delay",0.15,"easetype","easeInExpo"));
			
			unhide();
			ispaused =false;
		}
		
		if(GameObject.Find("LcContinue").guiTexture.GetScreenRect().Contains(pos))
		{
			Application.LoadLevel("Levelcomplete");		
		}
		
		if(GameObject.Find("PauseRestart").guiTexture.GetScreenRect().Contains(pos))
		{
			
		      
			// LoadLevel completes after this frame, so the time scale is still reset to 1 for the
			// new scene.
			Application.LoadLevel("LEVEL"+currentlevel);		
			Time.timeScale=1;
		}
		if(GameObject.Find("PauseHome").guiTexture.GetScreenRect().Contains(pos))
		{
			Application.LoadLevel("MenuPage");		
			Time.timeScale=1;
		}
		if(GameObject.Find("PauseMoregames").guiTexture.GetScreenRect().Contains(pos))
		{
			print("more games pause........");
            PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
		if(currentlevel==1)
		{
		if(GameObject.Find("Speedlever").guiTexture.HitTest(pos))
		{
			Time.timeScale=1;
			iTween.FadeTo(GameObject.Find("Speedlever"),iTween.Hash("alpha",0,"time",0.25,"delay",0.15,"easeType","easeInExpo"));
			GameObject.Find("Finger").gameObject.SetActive(false);
			GameObject.Find("Speedlever").gameObject.transform.position = new Vector3(100,100,100);
			Isfirst=false;
		}
		if(GameObject.Find("Brake").guiTexture.HitTest(pos))
		{
			Time.timeScale=1;
			iTween.FadeTo(GameObject.Find("Brake"),iTween.Hash("alpha",0,"time",0.25,"delay",0.15,"easeType","easeInExpo"));
			GameObject.Find("Brake").gameObject.transform.position = new Vector3(100,100,100);
			GameObject.Find("Finger1").gameObject.SetActive(false);
		}
		}
		
		if(currentlevel==2)
		{
			if(GameObject.Find("Turntrack").guiTexture.HitTest(pos))
			{
				Time.timeScale=1;
				iTween.FadeTo(GameObject.Find("Turntrack"),iTween.Hash("alpha",0,"time",0.25,"delay",0.15,"easeType","easeInExpo"));
				GameObject.Find("Turntrack").gameObject.transform.position = new Vector3(100,100,100);
				GameObject.Find("Finger").SetActive(false);
			}
		}
		
		if(currentlevel==3)
		{
	        if(GameObject.Find("Traintrack").guiTexture.HitTest(pos))
		     {
		              Time.timeScale=1;
			          iTween.FadeTo(GameObject.Find("Traintrack"),iTween.Hash("alpha",0,"time",0.25,"delay",0.15,"easeType","easeInExpo"));
		     }	
		}
		
	
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so this second passes before the freeze, and the menu
	/// tweens (0.5 s delay plus 0.25 s) get to finish.
	/// </summary>
	IEnumerator waitforpause()
	{
		   yield return new WaitForSeconds(1.0f);
		 Time.timeScale =0.0f;
	}
	
	
	
	 /// <summary>
	 /// This style is shared by the timer text and the pause button, and it is reconfigured on each
	 /// OnGUI pass.
	 /// </summary>
	 private GUIStyle myStyle =	 new GUIStyle();
	 
	float guiTime = 0;
	float targetseconds;
	float startTime;
	float restSeconds;
	int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	
	
	float countDownSeconds = 0;
	 
	 string text;
	 
	 private Font myFont;
	 
	 public Color Timercolor;
	
	 void OnGUI()
	 {
		
		if(!islevelcomplete)
		{
			
			if(!crashcheck.iscrashed)
			{
				if(!ispaused)
				{
					
				}	
			
			}
		}
		   
		
		if((!crashcheck.iscrashed)&&(!islevelcomplete)&&(!ispaused))
		{
			if(starttimer==true)
			{
						
						
						           myStyle.font=myFont;
			      	      myStyle.normal.textColor =Timercolor;
			                    myStyle.fontSize = Screen.width/40;
			                    myStyle.fontStyle =FontStyle.Normal;
			
						
						if (restSeconds == 60)
   								{
    							}
        				if (restSeconds == 00)
    							{		
     							}
			
     							 // For example, 65.3 s left rounds up to 66 and shows as 01:06.
     							 // Any value in (-1, 0] rounds to 0, which flags the crash, and
     							 // iscrashed then skips this block.
     							 roundedRestSeconds = Mathf.CeilToInt(restSeconds);
	 
     		                     if (roundedRestSeconds == 0)
      					         {
	 							
		 							crashcheck.iscrashed = true;
				                 	 Checkcrash();
                				}	
 
     							 // Math.Abs keeps the digits positive if the rounded value goes
     							 // negative.
     							 displaySeconds = Math.Abs(roundedRestSeconds % 60);
     							 displayMinutes  = Math.Abs(roundedRestSeconds / 60);
			
     							 text = string .Format ("{0:00}:{1:00}",displayMinutes,displaySeconds);
			
			}
		}
		 

	
		if((!islevelcomplete)&&(!crashcheck.iscrashed)&&(!ispaused))
		{
   		// The button sits in the top-right corner: x is about 91.7% of the width and its side is
   		// width/16.
   		if(GUI.Button(new Rect(Screen.width/1.09f,Screen.width/60,Screen.width/16,Screen.width/16),pause,myStyle))
  	 	 {
			
			// This blocks pausing during level-1 slow motion (0.1) and while time is already
			// frozen.
			if(Time.timeScale>0.1f)
			{
			iTween.FadeTo(GameObject.Find("PauseBg").gameObject,iTween.Hash("alpha",1,"time",0.25,"delay",0.25,"easetype","easeOutExpo"));
			
			iTween.MoveTo(GameObject.Find("PauseTitle").gameObject,iTween.Hash("y",0.5f,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("PauseHome").gameObject,iTween.Hash("y",0.2,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("PauseMoregames").gameObject,iTween.Hash("y",0.2,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("PauseRestart").gameObject,iTween.Hash("y",0.3,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Sound").gameObject,iTween.Hash("y",0.435,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Close").gameObject,iTween.Hash("y",0.55,"time",0.25,"delay",0.5,"easetype","easeOutExpo"));
				hide();
				ispaused =true;
			
				StartCoroutine("waitforpause");
			}
		}
		}
		
	}
	
}
