/*
 * Runs a menu scene whose five pages (main menu, settings, store, level select and train upgrade)
 * all live in one scene. Each page has an In method that tweens its parts into place and an Out
 * method that snaps them back to parked positions almost at once. Awake parks every page and fills
 * in missing saved progress, then Start picks which page slides in first. Update raycasts each
 * left click and acts on the name of the object hit, usually pairing one page's Out with another's
 * In. Static fields hold the chosen level, the current train and a flag that brings the player
 * back to level select, and the Play button passes the level name to a loading scene.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour 
{
		
	public GameObject menuPages;
	public GameObject settingPages;
	public GameObject storePages;
	public GameObject selectLevelPages;
	public GameObject upgradePages;
	
	//==================menu page===========
	
	public GameObject menu_bg;
	public GameObject downbar_menu;
	public GameObject title_menu;
	
	public GameObject play_menu;
	public GameObject setting_menu;
	public GameObject store_menu;
	public GameObject moreGames_menu;
	
	//==============setting page=======
	
	public GameObject setting_bg;
	public GameObject home_setting;
	public GameObject sound_setting;
	
	//==========store page ================
	
	public GameObject store_bg;
	public GameObject downbar_store;
	public GameObject home_store;
	public GameObject moreGames_store;
	public GameObject buyBtn1;
	public GameObject buyBtn2;
	public GameObject buyBtn3;
	
	//====================Select Level =====================
	
	public GameObject selectLevel_bg;
	public GameObject levels_selectLevel;
	public GameObject home_selectLevel;
	public GameObject moreGames_selectLevel;
	public GameObject next_selectLevel;
	public GameObject prew_selectLevel;
	
	/// <summary>
	/// Static, so it keeps its value when scenes load. When true, Start opens level select instead
	/// of the main menu. Nothing here sets it to true. The Home buttons on the store, level select
	/// and upgrade pages clear it; the settings Home button does not.
	/// </summary>
	public static bool islevelcomplete;
	
	
	//==============upgrade page ===============
	
	public GameObject upgrade_bg;
	public GameObject trains_upgrade;
	public GameObject play_upgrade;
	public GameObject buy_upgrade;
	
	public GameObject home_upgrade;
	public GameObject moreGames_upgrade;
	
	public GameObject next_upgrade;
	public GameObject prew_upgrade;
	
	public GameObject moneybg_upgrade;
	
	/// <summary>
	/// Found by name each time UPInAnimation runs. The Buy handlers write to it, so they rely on
	/// the upgrade page having been opened first.
	/// </summary>
	GameObject Cash;
	
	/// <summary>
	/// The train shown on the upgrade page, from 1 to 5. The Next and Prev guards keep it in that
	/// range, and Buy reads it to pick the price and save key.
	/// </summary>
	public static int Trainnumber;
	
	
	public GameObject not_enougMoney;
	
	
	public GameObject train_1;
	public GameObject train_2;
	public GameObject train_3;
	public GameObject train_4;
	public GameObject train_5;
	
	public GameObject lock2_train;
	public GameObject lock3_train;
	public GameObject lock4_train;
	public GameObject lock5_train;
	
	public GameObject cost2_train;
	public GameObject cost3_train;
	public GameObject cost4_train;
	public GameObject cost5_train;
	
	
	/// <summary>
	/// The level picked on the select page, from 1 to 10. Play_Upgrade builds the scene name from
	/// it, so 7 becomes LEVEL7.
	/// </summary>
	public static int Levelnumber;
	
	
	/// <summary>
	/// Index i holds the marker for level i+1. SLInAnimation reads indices 0 to 9, so the array
	/// needs at least ten entries, and each entry's parent needs a SpriteRenderer and a
	/// BoxCollider.
	/// </summary>
	public GameObject[] AllLevels;
	
	
	
	
	void Awake()
	{
		// Times this close to zero make each tween an instant snap. Backgrounds turn fully
		// transparent and buttons jump to y=-5, y=10 or x=±10, the parked spots that the In
		// methods tween out of.
		iTween.FadeTo(menu_bg.gameObject,iTween.Hash("alpha",0,"time",0.000000001f));
		iTween.FadeTo(title_menu.gameObject,iTween.Hash("alpha",0,"time",0.0000001f));
		iTween.MoveTo(downbar_menu.gameObject,iTween.Hash("y",-5,"time",0.000001f));
		iTween.MoveTo(setting_menu.gameObject,iTween.Hash("y",-5,"time",0.000001f));
		iTween.MoveTo(store_menu.gameObject,iTween.Hash("y",-5,"time",0.000001f));
		iTween.MoveTo(play_menu.gameObject,iTween.Hash("y",-5,"time",0.000001f));
		iTween.MoveTo(moreGames_menu.gameObject,iTween.Hash("y",-5,"time",0.0000001f));
		
		iTween.FadeTo(setting_bg.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.MoveTo(home_setting.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(sound_setting.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		
		iTween.FadeTo(store_bg.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.MoveTo(downbar_store.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(home_store.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(moreGames_store.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(buyBtn1.gameObject,iTween.Hash("x",-10,"time",0.0001f));
		iTween.MoveTo(buyBtn2.gameObject,iTween.Hash("y",-10,"time",0.0001f));
		iTween.MoveTo(buyBtn3.gameObject,iTween.Hash("x",10,"time",0.0001f));
		
		
		iTween.FadeTo(selectLevel_bg.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(levels_selectLevel.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.MoveTo(home_selectLevel.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(moreGames_selectLevel.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(next_selectLevel.gameObject,iTween.Hash("x",10,"time",0.0001f));
		iTween.MoveTo(prew_selectLevel.gameObject,iTween.Hash("x",-10,"time",0.0001f));
		
		iTween.FadeTo(upgrade_bg.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(trains_upgrade.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.MoveTo(home_upgrade.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(play_upgrade.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(moreGames_upgrade.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(moneybg_upgrade.gameObject,iTween.Hash("y",10,"time",0.0001f));
		iTween.MoveTo(next_upgrade.gameObject,iTween.Hash("x",10,"time",0.0001f));
		iTween.MoveTo(prew_upgrade.gameObject,iTween.Hash("x",-10,"time",0.0001f));
		iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",10,"time",0.0001f));
		
		
		
		// Each Out method parks its page's parts again. UPOutAnimation also calls TrainsVisibles,
		// so every train, lock, cost label and the Buy button start out hidden.
		MenuPageOutAnimation();
		SettingOutAnimation();
		StoreOutAnimation();
		SLOutAnimation();
		UPOutAnimation();
		
		
		// Trainnumber is static, so it is reset here; otherwise the upgrade page would keep
		// whichever train was shown on an earlier visit.
		Trainnumber = 1;
		
		// Has to run before any page reads PlayerPrefs, because SLInAnimation and the upgrade
		// handlers expect these keys to exist.
		Initiateplayerpref();
		
		// Asks the ads manager singleton to show its ad for the menu state as soon as the scene
		// wakes.
		PromiseAdsManager.Instance.ShowAd(GameState.MENU);
	}
	
	
	/// <summary>
	/// Unity calls Start after Awake, so all pages are already parked when the first one slides in.
	/// </summary>
	void Start () 
	{
		// islevelcomplete is true only if it was set outside this class before the scene loaded.
		// In that case the player lands directly on level select.
		if(!islevelcomplete)
		{
			MenuPageInAnimation();
		}
		else
		{
			SLInAnimation();
		}
	}
	
	void MenuPageInAnimation()
	{
		// The delays run from 0.5 s to 1.8 s so the parts arrive one after another. For example,
		// the settings button starts moving at 1.2 s and settles at 2.2 s, and More Games settles
		// last, at 2.8 s.
		iTween.FadeTo(menu_bg.gameObject,iTween.Hash("alpha",1.0f,"time",1,"delay",0.5f));
		iTween.FadeTo(title_menu.gameObject,iTween.Hash("alpha",1.0f,"time",1,"delay",0.7f));
		iTween.MoveTo(downbar_menu.gameObject,iTween.Hash("y",-2.63f,"time",1,"delay",1.0f));
		iTween.MoveTo(setting_menu.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.2f,"easetype","easeOutExpo"));
		iTween.MoveTo(store_menu.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.4f,"easetype","easeOutExpo"));
		iTween.MoveTo(play_menu.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.6f,"easetype","easeOutExpo"));
		iTween.MoveTo(moreGames_menu.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.8f,"easetype","easeOutExpo"));
	}
	void MenuPageOutAnimation()
	{
		// Uses the same parked values as Awake, so the main menu can be hidden again whenever
		// another page opens.
		iTween.FadeTo(menu_bg.gameObject,iTween.Hash("alpha",0,"time",0.000000001f));
		iTween.FadeTo(title_menu.gameObject,iTween.Hash("alpha",0,"time",0.0000001f));
		iTween.MoveTo(downbar_menu.gameObject,iTween.Hash("y",-5,"time",0.000001f));
		iTween.MoveTo(setting_menu.gameObject,iTween.Hash("y",-5,"time",0.000001f));
		iTween.MoveTo(store_menu.gameObject,iTween.Hash("y",-5,"time",0.000001f));
		iTween.MoveTo(play_menu.gameObject,iTween.Hash("y",-5,"time",0.000001f));
		iTween.MoveTo(moreGames_menu.gameObject,iTween.Hash("y",-5,"time",0.0000001f));
	}
	void SettingInAnimation()
	{
		// Only the background and two buttons move in. The sound button's y of -2.25 matches the
		// Home button's, so they sit in one row.
		iTween.FadeTo(setting_bg.gameObject,iTween.Hash("alpha",1.0f,"time",1,"delay",0.5f));
		iTween.MoveTo(home_setting.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.0f,"easetype","easeOutExpo"));
		iTween.MoveTo(sound_setting.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.2f,"easetype","easeOutExpo"));
	}
	void SettingOutAnimation()
	{
		iTween.FadeTo(setting_bg.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.MoveTo(home_setting.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(sound_setting.gameObject,iTween.Hash("y",-5,"time",0.0001f));
	}
	void StoreInAnimation()
	{
		// The Home and More buttons wait until 1.8 s and 2.0 s, after the three buy buttons (1.2 s
		// to 1.6 s) have landed.
		iTween.FadeTo(store_bg.gameObject,iTween.Hash("alpha",1.0f,"time",1,"delay",0.5f));
		iTween.MoveTo(downbar_store.gameObject,iTween.Hash("y",-2.63f,"time",1,"delay",1.0f));
		iTween.MoveTo(home_store.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.8f,"easetype","easeOutExpo"));
		iTween.MoveTo(moreGames_store.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",2.0f,"easetype","easeOutExpo"));
		// The buy buttons come from three sides: the first from x=-10 to -4.1, the second up from
		// y=-10 to -1, and the third from x=10 to 4.1.
		iTween.MoveTo(buyBtn1.gameObject,iTween.Hash("x",-4.1,"time",1.0f,"delay",1.2f,"easetype","easeOutExpo"));
		iTween.MoveTo(buyBtn2.gameObject,iTween.Hash("y",-1,"time",1.0f,"delay",1.4f,"easetype","easeOutExpo"));
		iTween.MoveTo(buyBtn3.gameObject,iTween.Hash("x",4.1,"time",1.0f,"delay",1.6f,"easetype","easeOutExpo"));
	}
	void StoreOutAnimation()
	{
		iTween.FadeTo(store_bg.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.MoveTo(downbar_store.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(home_store.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(moreGames_store.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(buyBtn1.gameObject,iTween.Hash("x",-10,"time",0.0001f));
		iTween.MoveTo(buyBtn2.gameObject,iTween.Hash("y",-10,"time",0.0001f));
		iTween.MoveTo(buyBtn3.gameObject,iTween.Hash("x",10,"time",0.0001f));
	}
	/// <summary>
	/// The Prev button is not moved in here. It stays parked at x=-10 until Next_Selectlevel shows
	/// it, because the strip always opens on its first page.
	/// </summary>
	void SLInAnimation()
	{
		iTween.FadeTo(selectLevel_bg.gameObject,iTween.Hash("alpha",1.0f,"time",1,"delay",0.5f));
		iTween.FadeTo(levels_selectLevel.gameObject,iTween.Hash("alpha",1.0f,"time",1,"delay",0.5f));
		iTween.MoveTo(next_selectLevel.gameObject,iTween.Hash("x",6f,"time",1.0f,"delay",1.0f,"easetype","easeOutExpo"));
		iTween.MoveTo(home_selectLevel.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.2f,"easetype","easeOutExpo"));
		iTween.MoveTo(moreGames_selectLevel.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.4f,"easetype","easeOutExpo"));

		// Worked example: with LevelsUnlocked = 3, indices 0 to 2 (levels 1 to 3) are switched on,
		// and their parents lose their sprite and collider. Indices 3 to 9 are switched off, and
		// their parents show their sprite and keep their collider.
		for(int i=0;i<10;i++)
		{
			// GetInt is read again on every pass. The Initiateplayerpref default of 1 means level
			// 1 is always open on a fresh save.
			if(i<PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
			{
				print ("falos ...");
				AllLevels[i].SetActive(true);
				// For an open level the parent's sprite and collider are turned off. That leaves
				// the level marker as what is shown and what the click raycast can hit.
				AllLevels[i].transform.parent.gameObject.GetComponent<SpriteRenderer>().enabled = false;
				AllLevels[i].transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				print ("truee ...");
				AllLevels[i].transform.parent.gameObject.GetComponent<SpriteRenderer>().enabled = true;
				AllLevels[i].transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
				AllLevels[i].SetActive(false);
			}
		}
	}
	void SLOutAnimation()
	{
		iTween.FadeTo(selectLevel_bg.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(levels_selectLevel.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.MoveTo(home_selectLevel.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(moreGames_selectLevel.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(next_selectLevel.gameObject,iTween.Hash("x",10,"time",0.0001f));
		iTween.MoveTo(prew_selectLevel.gameObject,iTween.Hash("x",-10,"time",0.0001f));
	}
	void UPInAnimation()
	{
		iTween.FadeTo(upgrade_bg.gameObject,iTween.Hash("alpha",1.0f,"time",1,"delay",0.5f));
		iTween.FadeTo(trains_upgrade.gameObject,iTween.Hash("alpha",1.0f,"time",1,"delay",0.5f));
		iTween.MoveTo(home_upgrade.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.2f,"easetype","easeOutExpo"));
		iTween.MoveTo(play_upgrade.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.3f,"easetype","easeOutExpo"));
		iTween.MoveTo(moreGames_upgrade.gameObject,iTween.Hash("y",-2.25f,"time",1.0f,"delay",1.4f,"easetype","easeOutExpo"));
		iTween.MoveTo(moneybg_upgrade.gameObject,iTween.Hash("y",4.28f,"time",1.0f,"delay",1.0f,"easetype","easeOutExpo"));
		iTween.MoveTo(next_upgrade.gameObject,iTween.Hash("x",2.0f,"time",1.0f,"delay",1.0f,"easetype","easeOutExpo"));
		iTween.MoveTo(prew_upgrade.gameObject,iTween.Hash("x",-2.0f,"time",1.0f,"delay",1.0f,"easetype","easeOutExpo"));
		
		
		// If no object named Cash exists, Find returns null and the guiText access on the next
		// line throws.
		Cash = GameObject.Find("Cash");
		// The font size scales with screen width using integer division. For example, a width of
		// 1050 gives 30, and 1920 gives 54.
		Cash.guiText.fontSize = Screen.width/35;
		Cash.guiText.text = "" + PlayerPrefs.GetInt(gameEnum.Money);
		// Opening the upgrade page hides every train and lock, then starts again on train 1,
		// which is always owned, so Play is there.
		TrainsVisibles();
		Trainnumber = 1;
		iTween.FadeTo(train_1.gameObject,iTween.Hash("alpha",1.0f,"time",1,"delay",0.5f));
		play_upgrade.SetActive(true);
	}
	void TrainsUpgrade()
	{
		train_1.SetActive(true);
	}
	void UPOutAnimation()
	{
		// TrainsVisibles runs first so a train or lock left visible from the last visit does not
		// appear during the next opening of the page.
		TrainsVisibles();
		iTween.FadeTo(upgrade_bg.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(trains_upgrade.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.MoveTo(home_upgrade.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(play_upgrade.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(moreGames_upgrade.gameObject,iTween.Hash("y",-5,"time",0.0001f));
		iTween.MoveTo(moneybg_upgrade.gameObject,iTween.Hash("y",10,"time",0.0001f));
		iTween.MoveTo(next_upgrade.gameObject,iTween.Hash("x",10,"time",0.0001f));
		iTween.MoveTo(prew_upgrade.gameObject,iTween.Hash("x",-10,"time",0.0001f));
		iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",10,"time",0.0001f));
	}
	/// <summary>
	/// Hides everything that belongs to the train display. Each caller then fades in exactly one
	/// train or lock, so only one item is visible at a time. The Buy button is hidden too, and only
	/// a locked train's branch turns it back on.
	/// </summary>
	void TrainsVisibles()
	{
		iTween.FadeTo(train_1.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(train_2.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(train_3.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(train_4.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(train_5.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
	
		iTween.FadeTo(lock2_train.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(lock3_train.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(lock4_train.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(lock5_train.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		
		cost2_train.SetActive(false);
		cost3_train.SetActive(false);
		cost4_train.SetActive(false);
		cost5_train.SetActive(false);
		
		buy_upgrade.SetActive(false);
	}
	
	/// <summary>
	/// The HasKey guards fill in values only on the first run and never overwrite existing
	/// progress. A fresh save starts with level 1 open, train 1 owned and 0 money. Ownership is
	/// saved as the strings "true" and "false", not as ints.
	/// </summary>
	void Initiateplayerpref()
	{
		if(!PlayerPrefs.HasKey(gameEnum.LevelsUnlocked))
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,1);
		
		if(!PlayerPrefs.HasKey(gameEnum.Train1unlocked))
			PlayerPrefs.SetString(gameEnum.Train1unlocked,"true");
		if(!PlayerPrefs.HasKey(gameEnum.Train2unlocked))
			PlayerPrefs.SetString(gameEnum.Train2unlocked,"false");
		if(!PlayerPrefs.HasKey(gameEnum.Train3unlocked))
			PlayerPrefs.SetString(gameEnum.Train3unlocked,"false");
		if(!PlayerPrefs.HasKey(gameEnum.Train4unlocked))
			PlayerPrefs.SetString(gameEnum.Train4unlocked,"false");
		if(!PlayerPrefs.HasKey(gameEnum.Train5unlocked))
			PlayerPrefs.SetString(gameEnum.Train5unlocked,"false");
		
		if(!PlayerPrefs.HasKey(gameEnum.Money))
			PlayerPrefs.SetInt(gameEnum.Money,0);
		
		// For each owned train, its lock object is switched off for good. Buy is hidden as well,
		// although TrainsVisibles hides it again every time the upgrade page opens.
		if(PlayerPrefs.GetString(gameEnum.Train2unlocked)=="true")
		{
			lock2_train.SetActive(false);
			buy_upgrade.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.Train3unlocked)=="true")
		{
			lock3_train.SetActive(false);
			buy_upgrade.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.Train4unlocked)=="true")
		{
			lock4_train.SetActive(false);
			buy_upgrade.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.Train5unlocked)=="true")
		{
			lock5_train.SetActive(false);
			buy_upgrade.SetActive(false);
		}
		
		print (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}
	
	/// <summary>
	/// Called through Invoke by name, so renaming this method stops the warning banner from sliding
	/// back out to y=10.
	/// </summary>
	void NotEnoughMoney()
	{
		iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",10.0f,"time",1,"delay",0.1f,"easetype","easeOutExpo"));
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Every button is matched on one left-click press, not on release.
		if (Input.GetMouseButtonDown(0))
		{
			// Uses the 3D Physics raycast with a range of 10000, so buttons need 3D colliders. Any
			// object without a collider cannot be clicked.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit,10000))
			{
				// The buttons are found by their GameObject name, so renaming an object in the
				// scene quietly disables its button. The checks are separate ifs, but each hit has
				// one name, so at most one button branch matches per click.
				if(hit.collider.gameObject.name=="PlayBtn")
				{
					MenuPageOutAnimation();
					SLInAnimation();
				}
				if(hit.collider.gameObject.name=="StoreBtn")
				{
					MenuPageOutAnimation();
					StoreInAnimation();
				}
				if(hit.collider.gameObject.name=="SettingBtn")
				{
					MenuPageOutAnimation();
					SettingInAnimation();
				}
				
				//=================Store Page========
				
				if(hit.collider.gameObject.name=="Home_store")
				{
					// Clearing the flag here means a later visit to this scene through Start opens
					// the main menu.
					islevelcomplete = false;
					StoreOutAnimation();
					MenuPageInAnimation();
				}
				//=============== Setting Pages =========
				
				if(hit.collider.gameObject.name=="Home_setting")
				{
					// The tweens run side by side with their own delays, so calling In before Out
					// does not change what the player sees.
					MenuPageInAnimation();
					SettingOutAnimation();
				}
				
				//============== select level Pages ===
				
				if(hit.collider.gameObject.name=="Home_Selectlevel")
				{
					islevelcomplete = false;
					
					// Snaps the level strip back to x=0 so level select always reopens on its
					// first page, which matches how SLInAnimation places the buttons.
					iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",0,"time",0.00001f));
					SLOutAnimation();
					MenuPageInAnimation();
				}
				// Three buttons share the same action. They differ only in name because each page
				// has its own copy.
				if(hit.collider.gameObject.name=="MoregamesBtn")
				{
					print ("more games...........");
					PromiseAdsManager.Instance.ShowMoreGamesNew();
				}
				if(hit.collider.gameObject.name=="More_store")
				{
					print ("more games...........");
					PromiseAdsManager.Instance.ShowMoreGamesNew();
				}
				if(hit.collider.gameObject.name=="More_Selectlevel")
				{
					print ("more games...........");
					PromiseAdsManager.Instance.ShowMoreGamesNew();
				}
				
				//======================Levels===========
				for(int i=1;i<=10;i++)
				{
					if(hit.collider.gameObject.name=="level"+i && i<=(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)))
					{
						Levelnumber = i;
						Debug.Log("Call Ad Here");
						print ("levels............" + Levelnumber);
						SLOutAnimation();
						UPInAnimation();
					}
				}
				if(hit.collider.gameObject.name=="Next_Selectlevel")
				{
					// Paging: the strip slides to x=-15 for the second page. Prev snaps in at x=-6
					// and Next parks at x=10, so only two pages can be reached.
					iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",-15,"time",1.0f,"delay",0.1f,"easetype","easeOutExpo"));
					iTween.MoveTo(prew_selectLevel.gameObject,iTween.Hash("x",-6.0f,"time",0.0001f));
					iTween.MoveTo(next_selectLevel.gameObject,iTween.Hash("x",10.0f,"time",0.0001f));
				}
				if(hit.collider.gameObject.name=="Prew_Selectlevel")
				{
					// Reverses Next: the strip goes back to x=0, Next returns to x=6 and Prev
					// parks again.
					iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",0,"time",1.0f,"delay",0.1f,"easetype","easeOutExpo"));
					iTween.MoveTo(next_selectLevel.gameObject,iTween.Hash("x",6f,"time",0.0001f));
					iTween.MoveTo(prew_selectLevel.gameObject,iTween.Hash("x",-10,"time",0.0001f));
				}
				
				//=================upgrade page ====================================
				
				if(hit.collider.gameObject.name=="Play_Upgrade")
				{
					// Builds the scene name from Levelnumber, so 4 gives LEVEL4, and stores it in
					// loading.levelname before switching to the scene called Loading.
					loading.levelname = "LEVEL"+Levelnumber;
					Application.LoadLevel("Loading");
				}
				
				if(hit.collider.gameObject.name=="Home_Upgrade")
				{
					islevelcomplete = false;
					UPOutAnimation();
					MenuPageInAnimation();
				}
				if(hit.collider.gameObject.name=="More_Upgrade")
				{
					PromiseAdsManager.Instance.ShowMoreGamesNew();
					print ("more games");
				}
				// Goes straight from the upgrade page to the store without passing through the
				// main menu.
				if(hit.collider.gameObject.name=="StoreBtn_Upgrade")
				{
					UPOutAnimation();
					StoreInAnimation();
				}
				// Trainnumber does not change inside this branch, so only one of the four price
				// checks below can match. Train 1 has no branch, so Buy does nothing while train 1
				// is shown.
				if(hit.collider.gameObject.name=="Buy_Upgrade")
				{
					if(Trainnumber==2)
					{
						// Prices are 25000, 50000, 75000 and 100000 for trains 2 to 5. For
						// example, buying train 2 with 30000 leaves 5000, and the Cash label shows
						// it straight away.
						if(PlayerPrefs.GetInt(gameEnum.Money)>=25000 && PlayerPrefs.GetString(gameEnum.Train2unlocked)!="true")
						{
							PlayerPrefs.SetInt(gameEnum.Money,PlayerPrefs.GetInt(gameEnum.Money)-25000);
							PlayerPrefs.SetString(gameEnum.Train2unlocked,"true");
							Cash.guiText.text = ""+PlayerPrefs.GetInt(gameEnum.Money);
							// TrainsVisibles hides the lock, the cost label and Buy, then the
							// newly owned train fades in and Play becomes available.
							TrainsVisibles();
							iTween.FadeTo(train_2.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
						else
						{
							// This else runs when money is short and also when the train is
							// already owned. The banner drops to y=1, and NotEnoughMoney moves it
							// back to y=10 one second later.
							iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",1.0f,"time",1,"delay",0.1f,"easetype","easeOutExpo"));
							Invoke("NotEnoughMoney",1.0f);
						}
					}
					if(Trainnumber==3)
					{
						if(PlayerPrefs.GetInt(gameEnum.Money)>=50000 && PlayerPrefs.GetString(gameEnum.Train3unlocked)!="true")
						{
							PlayerPrefs.SetInt(gameEnum.Money,PlayerPrefs.GetInt(gameEnum.Money)-50000);
							PlayerPrefs.SetString(gameEnum.Train3unlocked,"true");
							Cash.guiText.text = ""+PlayerPrefs.GetInt(gameEnum.Money);
							TrainsVisibles();
							iTween.FadeTo(train_3.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
						else
						{
							iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",1.0f,"time",1,"delay",0.1f,"easetype","easeOutExpo"));
							Invoke("NotEnoughMoney",1.0f);
						}
					}
					if(Trainnumber==4)
					{
						if(PlayerPrefs.GetInt(gameEnum.Money)>=75000 && PlayerPrefs.GetString(gameEnum.Train4unlocked)!="true")
						{
							PlayerPrefs.SetInt(gameEnum.Money,PlayerPrefs.GetInt(gameEnum.Money)-75000);
							PlayerPrefs.SetString(gameEnum.Train4unlocked,"true");
							Cash.guiText.text = ""+PlayerPrefs.GetInt(gameEnum.Money);
							TrainsVisibles();
							iTween.FadeTo(train_4.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
						else
						{
							iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",1.0f,"time",1,"delay",0.1f,"easetype","easeOutExpo"));
							Invoke("NotEnoughMoney",1.0f);
						}
					}
					if(Trainnumber==5)
					{
						if(PlayerPrefs.GetInt(gameEnum.Money)>=100000 && PlayerPrefs.GetString(gameEnum.Train5unlocked)!="true")
						{
							PlayerPrefs.SetInt(gameEnum.Money,PlayerPrefs.GetInt(gameEnum.Money)-100000);
							PlayerPrefs.SetString(gameEnum.Train5unlocked,"true");
							Cash.guiText.text = ""+PlayerPrefs.GetInt(gameEnum.Money);
							TrainsVisibles();
							iTween.FadeTo(train_5.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
						else
						{
							iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",1.0f,"time",1,"delay",0.1f,"easetype","easeOutExpo"));
							Invoke("NotEnoughMoney",1.0f);
						}
					}
				}
				// The guard stops the index from going past 5. The increment happens before the
				// checks, so the ifs below test the new value. For example, pressing Next on train
				// 4 shows train 5.
				if(hit.collider.gameObject.name== "Next_Upgrade" && Trainnumber<5)
				{
					Trainnumber++;
					print (Trainnumber + "  ............");
					if(Trainnumber==2)
					{
						print ("train....." + "2" + "==" + PlayerPrefs.GetString(gameEnum.Train2unlocked));
						// The test is against "false" while Buy tests against "true".
						// Initiateplayerpref only ever stores one of those two strings.
						if(PlayerPrefs.GetString(gameEnum.Train2unlocked)=="false")
						{
							print ("train two unlock.....");
							
							TrainsVisibles();
							// A locked train shows its lock image, its cost label and Buy, and
							// hides Play so a locked train cannot be started.
							iTween.FadeTo(lock2_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							lock2_train.SetActive(true);
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost2_train.SetActive(true);
						}
						else
						{
							TrainsVisibles();
							iTween.FadeTo(train_2.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
					if(Trainnumber==3)
					{
						if(PlayerPrefs.GetString(gameEnum.Train3unlocked)=="false")
						{
							TrainsVisibles();
							iTween.FadeTo(lock3_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost3_train.SetActive(true);
						}
						else
						{
							
							TrainsVisibles();
							iTween.FadeTo(train_3.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
					if(Trainnumber==4)
					{
						if(PlayerPrefs.GetString(gameEnum.Train4unlocked)=="false")
						{
							TrainsVisibles();
							iTween.FadeTo(lock4_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost4_train.SetActive(true);
						}
						else
						{
							TrainsVisibles();
							iTween.FadeTo(train_4.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
					if(Trainnumber==5)
					{
						if(PlayerPrefs.GetString(gameEnum.Train5unlocked)=="false")
						{
							TrainsVisibles();
							iTween.FadeTo(lock5_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost5_train.SetActive(true);
						}
						else
						{
							TrainsVisibles();
							iTween.FadeTo(train_5.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
				}
				// The guard stops the index from going below 1. Train 1 needs no ownership check
				// because Initiateplayerpref marks it owned, so it only fades in and turns on
				// Play.
				if(hit.collider.gameObject.name== "Prew_Upgrade" && Trainnumber>1)
				{
					Trainnumber--;
					print (Trainnumber + "  :............");
					if(Trainnumber==1)
					{
						TrainsVisibles();
						iTween.FadeTo(train_1.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
						play_upgrade.SetActive(true);
					}
					if(Trainnumber==2)
					{
						print ("train....." + "2");
						if(PlayerPrefs.GetString(gameEnum.Train2unlocked)=="false")
						{
							print ("train two unlock.....");
							TrainsVisibles();
							iTween.FadeTo(lock2_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost2_train.SetActive(true);
						}
						else
						{
							TrainsVisibles();
							iTween.FadeTo(train_2.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
					if(Trainnumber==3)
					{
						if(PlayerPrefs.GetString(gameEnum.Train3unlocked)=="false")
						{
							TrainsVisibles();
							iTween.FadeTo(lock3_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost3_train.SetActive(true);
						}
						else
						{
							TrainsVisibles();
							iTween.FadeTo(train_3.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
					if(Trainnumber==4)
					{
						if(PlayerPrefs.GetString(gameEnum.Train4unlocked)=="false")
						{
							TrainsVisibles();
							iTween.FadeTo(lock4_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost4_train.SetActive(true);
						}
						else
						{
							TrainsVisibles();
							iTween.FadeTo(train_4.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
				}
			}
		}
	}
}
