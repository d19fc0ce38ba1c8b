/*
 * Fills Engine.scenes with one builder per scene name. Engine.Load clears the old objects, runs
 * the builder and then sends Awake, so a builder must create every object and set every script
 * field before any script code runs. Small helpers make a positioned object and add what a lookup,
 * a ray or a click needs: a sprite, a sprite with a box collider, a GUITexture placed by screen
 * fractions, or a GUIText. The ten level scenes share one builder, whose number sets the targets
 * and adds tutorial hints to levels 1 to 3.
 */
using UnityEngine;

/// <summary>
/// Builds each scene in code, as a scene file would: only the objects that the scripts look up by
/// name, tag or field, placed where the code moves them. Every other object and all art stay out.
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.scenes["MenuPage"] = MenuScene;
		Engine.scenes["Loading"] = () => Obj("Loading", 0, 0).AddComponent<loading>();
		Engine.scenes["Levelcomplete"] = LevelcompleteScene;
		for(int i=1;i<=10;i++)
		{
			// Each pass gets its own copy; the lambdas would otherwise share the single loop
			// variable and all see its final value, 11.
			int n = i;
			Engine.scenes["LEVEL"+n] = () => LevelScene(n);
		}
	}

	/// <summary>
	/// The position is set before the parent, and the Transform.parent setter keeps the world
	/// position, so x, y and z are world coordinates even for a child.
	/// </summary>
	static GameObject Obj (string name, float x, float y, Transform parent = null, float z = 0) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.parent = parent;
		return o;
	}

	static GameObject Sprite (string name, float x, float y, Transform parent = null) {
		GameObject o = Obj(name, x, y, parent);
		o.AddComponent<SpriteRenderer>();
		return o;
	}

	static GameObject Button (string name, float x, float y, Transform parent = null) {
		// The collider is what lets Physics.Raycast hit the object; a plain Sprite has none and
		// cannot be clicked through the camera.
		GameObject o = Sprite(name, x, y, parent);
		o.AddComponent<BoxCollider>();
		return o;
	}

	// x and y are fractions of the screen; the size is in pixels at 1280x720.
	static GameObject Gui (string name, float x, float y, Transform parent = null, float alpha = 1, float width = 100, float height = 50) {
		GameObject o = Obj(name, x, y, parent);
		GUITexture texture = o.AddComponent<GUITexture>();
		// The inset starts at 0,0, so the screen point is the rect's lower left corner: x 0.45
		// gives 576 px, and a 100 px width spans 576 to 676, whose centre, 626, is where
		// Player.Click presses.
		texture.pixelInset = new Rect(0, 0, width, height);
		// Color is a field, so its alpha can be set in place; alpha 0 leaves a background or hint
		// invisible until a script raises it, and Player.Alpha reads this value.
		texture.color.a = alpha;
		return o;
	}

	static GameObject Text (string name, float x, float y) {
		GameObject o = Obj(name, x, y);
		o.AddComponent<GUIText>();
		return o;
	}

	// An orthographic camera, 5 units from the centre to the top of the screen.
	static GameObject MainCamera () {
		// At z -10 the camera stands in front: a ray from it reaches a unit box at z 0 after 9.5
		// units. One unit is 720 / 10 = 72 px, so world x -6 and 6 land at 208 and 1072 px.
		GameObject o = Obj("Main Camera", 0, 0, null, -10);
		o.tag = "MainCamera";
		o.AddComponent<Camera>();
		return o;
	}

	static void MenuScene () {
		MainCamera();
		// The five page roots get no children here; every sprite and button below is a root object
		// of its own.
		MenuPage m = Obj("MenuPage", 0, 0).AddComponent<MenuPage>();
		m.menuPages = Obj("MenuPages", 0, 0);
		m.settingPages = Obj("SettingPages", 0, 0);
		m.storePages = Obj("StorePages", 0, 0);
		m.selectLevelPages = Obj("SelectLevelPages", 0, 0);
		m.upgradePages = Obj("UpgradePages", 0, 0);

		m.menu_bg = Sprite("Menu_bg", 0, 0);
		m.downbar_menu = Sprite("Downbar_menu", 0, -5);
		m.title_menu = Sprite("Title_menu", 0, 3);
		m.setting_menu = Button("SettingBtn", -6, -5);
		m.store_menu = Button("StoreBtn", -2, -5);
		m.play_menu = Button("PlayBtn", 2, -5);
		m.moreGames_menu = Button("MoregamesBtn", 6, -5);

		m.setting_bg = Sprite("Setting_bg", 0, 0);
		m.home_setting = Button("Home_setting", -3, -5);
		m.sound_setting = Sprite("Sound_setting", 3, -5);

		m.store_bg = Sprite("Store_bg", 0, 0);
		m.downbar_store = Sprite("Downbar_store", 0, -5);
		m.home_store = Button("Home_store", -6, -5);
		m.moreGames_store = Button("More_store", 6, -5);
		// x -10 and 10 map to -80 and 1360 px, and y -10 to -360 px, all outside the 1280x720
		// screen, so Player.Click answers off screen for these buttons where they are placed.
		m.buyBtn1 = Button("BuyBtn1", -10, -1);
		m.buyBtn2 = Button("BuyBtn2", 0, -10);
		m.buyBtn3 = Button("BuyBtn3", 10, -1);
		Storepage store = Obj("Storepage", 0, 0).AddComponent<Storepage>();
		store.buy_btn1 = m.buyBtn1;
		store.buy_btn2 = m.buyBtn2;
		store.buy_btn3 = m.buyBtn3;

		// Five level buttons a screen: levels 6 to 10 show when the strip stands at x -15.
		m.selectLevel_bg = Sprite("SelectLevel_bg", 0, 0);
		m.levels_selectLevel = Sprite("Levels", 0, 0);
		m.home_selectLevel = Button("Home_Selectlevel", -3, -5);
		m.moreGames_selectLevel = Button("More_Selectlevel", 3, -5);
		m.next_selectLevel = Button("Next_Selectlevel", 10, -1);
		m.prew_selectLevel = Button("Prew_Selectlevel", -10, -1);
		m.AllLevels = new GameObject[10];
		for(int i=0;i<10;i++)
		{
			// Integer division picks the screen: i 0 to 4 give x -6, -3, 0, 3, 6; i 5 to 9 add 15
			// and give 9 to 21, which come to -6 to 6 once the strip stands at x -15.
			float x = i % 5 * 3 - 6 + i / 5 * 15;
			// The level button is a child of its lock and the lock a child of the strip, so moving
			// the strip moves both, and a deactivated lock takes its level out of Find and Raycast
			// too. Both have equal colliders at one spot; Physics.Raycast keeps the last hit at
			// equal distance, so the level button, made later, is the one hit.
			GameObject lockSprite = Button("Lock"+(i+1), x, 1.5f, m.levels_selectLevel.transform);
			m.AllLevels[i] = Button("level"+(i+1), x, 1.5f, lockSprite.transform);
		}

		m.upgrade_bg = Sprite("Upgrade_bg", 0, 0);
		m.trains_upgrade = Sprite("Trains_upgrade", 0, 0);
		m.home_upgrade = Button("Home_Upgrade", -6, -5);
		m.play_upgrade = Button("Play_Upgrade", 0, -5);
		m.moreGames_upgrade = Button("More_Upgrade", 6, -5);
		m.buy_upgrade = Button("Buy_Upgrade", 0, -1);
		m.next_upgrade = Button("Next_Upgrade", 10, -1);
		m.prew_upgrade = Button("Prew_Upgrade", -10, -1);
		// y 10 is 1080 px, above the 720 px screen.
		m.moneybg_upgrade = Sprite("Moneybg_upgrade", 0, 10);
		m.not_enougMoney = Sprite("NotEnoughMoney", 0, 10);
		// No MenuPage field holds this button; only a lookup by its name reaches it.
		Button("StoreBtn_Upgrade", 7.5f, 3.5f);
		Text("Cash", 0.5f, 0.9f);
		m.train_1 = Sprite("Train1", 0, 0.5f);
		m.train_2 = Sprite("Train2", 0, 0.5f);
		m.train_3 = Sprite("Train3", 0, 0.5f);
		m.train_4 = Sprite("Train4", 0, 0.5f);
		m.train_5 = Sprite("Train5", 0, 0.5f);
		m.lock2_train = Sprite("Lock2_train", 0, 0.5f);
		m.lock3_train = Sprite("Lock3_train", 0, 0.5f);
		m.lock4_train = Sprite("Lock4_train", 0, 0.5f);
		m.lock5_train = Sprite("Lock5_train", 0, 0.5f);
		m.cost2_train = Sprite("Cost2_train", 0, 0);
		m.cost3_train = Sprite("Cost3_train", 0, 0);
		m.cost4_train = Sprite("Cost4_train", 0, 0);
		m.cost5_train = Sprite("Cost5_train", 0, 0);
	}

	// The popups' buttons start below the screen (y -1.5), where the code moves them in from.
	static void LevelScene (int n) {
		GameObject camera = MainCamera();
		camera.AddComponent<Intro>();
		// While disabled, camfollow still gets Awake from Engine.Load, but Engine.Frame gives it
		// no Start or Update until a script enables it.
		camera.AddComponent<camfollow>().enabled = false;
		Obj("Campoint1", 0, 6, null, -12);
		Obj("Campoint2", 12, 6);
		Obj("Campoint3", -12, 6);

		GameObject train = Obj("Train", 0, 0);
		// The Playerbody tag is how Player.Touch finds the train to send it OnTriggerEnter and
		// OnCollisionEnter, which Move and crashcheck handle.
		train.tag = "Playerbody";
		train.AddComponent<Camcheck>();
		train.AddComponent<Move>();
		train.AddComponent<crashcheck>();
		train.AddComponent<BoxCollider>();
		foreach(string trigger in new string[]{"Finish","Camtrigger","Subwayenter","Subwayexit","Nearfinish"})
		{
			// Each trigger's tag equals its name, which is what Player.Enter searches by. At z 50
			// all five lie behind the objects at z 0, so a ray from the camera hits those first.
			GameObject o = Obj(trigger, 0, 0, null, 50);
			o.tag = trigger;
			o.AddComponent<BoxCollider>();
		}

		Leveltarget target = Obj("Leveltarget", 0, 0).AddComponent<Leveltarget>();
		// Integer division gives count 1 for levels 1 to 3, 2 for levels 4 to 7 and 3 for levels 8
		// to 10. Level 1 gets 40 s and 100 points; level 10 gets 130 s and 1000.
		target.count = 1 + n / 4;
		target.Timeseconds = 30 + 10 * n;
		target.Levelscore = 100 * n;
		target.pausesetup = Obj("Pausesetup", 0, 0).transform;
		Gui("PauseBg", 0, 0, target.pausesetup, 0);
		Gui("PauseTitle", 0.4f, -1.5f, target.pausesetup);
		Gui("PauseHome", 0.2f, -1.5f, target.pausesetup);
		Gui("PauseMoregames", 0.6f, -1.5f, target.pausesetup);
		Gui("PauseRestart", 0.4f, -1.5f, target.pausesetup);
		Gui("Sound", 0.4f, -1.5f, target.pausesetup);
		Gui("Close", 0.8f, -1.5f, target.pausesetup);
		target.levelcompletepopup = Obj("Levelcompletepopup", 0, 0).transform;
		Gui("LcBg", 0, 0, target.levelcompletepopup, 0);
		Gui("LcBox", 0.3f, 0.3f, target.levelcompletepopup, 0);
		Gui("LcRank", 0.45f, 0.5f, target.levelcompletepopup);
		Gui("LcContinue", 0.45f, -1.5f, target.levelcompletepopup);

		// The Levelfail script sits on the parent of its popup's textures, so its transform is the
		// group that those textures follow.
		Transform fail = Obj("Levelfail", 0, 0).AddComponent<Levelfail>().transform;
		Gui("Bg", 0, 0, fail, 0);
		Gui("Box", 0.3f, 0.3f, fail, 0);
		Gui("Home", 0.2f, -1.5f, fail);
		Gui("Moregames", 0.6f, -1.5f, fail);
		Gui("Restart", 0.4f, -1.5f, fail);

		Gui("Left", 0.05f, 0.1f);
		Gui("Accel", 0.85f, 0.1f);
		Gui("Right", 0.15f, 0.1f);
		Gui("Basetexture", 0, 0);
		Obj("Controls", 0, 0);
		Obj("Controllersetup", 0, 0);
		Gui("Controller", 0.9f, 0.2f);

		Goodstransfer goods = Obj("Goods", 0, 1).AddComponent<Goodstransfer>();
		// Moveposition copies this point, z 40 included, into the goods' position.
		goods.target = Obj("Unload", 5, 1, null, 40).transform;

		// Level 1's hints start at alpha 0, and tweenTexture.Fistlevel finds Finger, Brake and
		// Finger1 by name and fades them to 0.5. tweenTexture is added only on this level, so its
		// mee is set only here.
		if(n==1)
		{
			Gui("Speedlever", 0.1f, 0.25f, null, 0, 100, 100);
			Gui("Finger", 0.1f, 0.4f, null, 0);
			Gui("Brake", 0.8f, 0.25f, null, 0, 100, 100);
			Gui("Finger1", 0.8f, 0.4f, null, 0);
			Obj("Tutorial", 0, 0).AddComponent<tweenTexture>();
		}
		if(n==2)
		{
			Gui("Turntrack", 0.45f, 0.4f, null, 1, 100, 100);
			// Level 2's Finger is fully visible from the start, unlike level 1's.
			Gui("Finger", 0.45f, 0.55f);
		}
		if(n==3)
		{
			Gui("Traintrack", 0.45f, 0.4f, null, 1, 100, 100);
		}
	}

	static void LevelcompleteScene () {
		MainCamera();
		GameObject o = Obj("Levelcomplete", 0, 0);
		// Component.audio returns the AudioSource on the same object, so it must share
		// Levelcomplete's object.
		o.AddComponent<AudioSource>();
		Levelcomplete complete = o.AddComponent<Levelcomplete>();
		complete.Levelgroup = Obj("Levelgroup", 0, 0).transform;
		Gui("LevelscoreBg", 0.3f, 0.5f, complete.Levelgroup, 1, 200, 100);
		Gui("TotalscoreBg", 0.55f, 0.5f, complete.Levelgroup, 1, 200, 100);
		complete.levelComplet_bg = Sprite("LevelComplete_bg", 0, 0);
		complete.home_btn = Button("HomeBtn", -6, -5);
		complete.retry_btn = Button("RetryBtn", -2, -5);
		complete.nextplay_btn = Button("NextBtn", 2, -5);
		complete.moreGames_btn = Button("MoreGamesBtn", 6, -5);
		Text("Levelscore", -1, 0.5f);
		Text("Totalscore", -1, 0.4f);
	}
}
