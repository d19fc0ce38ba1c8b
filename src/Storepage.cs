/*
 * Runs a store screen for three in-app products: ad removal, all levels and all trains. Start
 * initializes the Google Play billing plugin, hooks its purchase and inventory events, and queries
 * the store so that products the account already owns are written into PlayerPrefs. Each frame, a
 * click is raycast from the main camera, and a hit on an unowned product's button starts a
 * purchase. The static onTimeclick flag is set when a request is sent and cleared by either
 * purchase callback. checkLocks reads the stored PlayerPrefs values and fades the buttons of owned
 * products.
 */
using UnityEngine;
using System.Collections.Generic;

public class Storepage : MonoBehaviour
{

	public GameObject buy_btn1;
	public GameObject buy_btn2;
	public GameObject buy_btn3;
	/// <summary>
	/// Set when a purchase request is sent and cleared by both purchase callbacks; while it is
	/// true, the level and train buttons ignore clicks and checkLocks skips fading the ad button.
	/// </summary>
	private static bool onTimeclick;
	public static Storepage mee = null;

	// Use this for initialization
	void Start () {
		onTimeclick = false;
		// Fades buttons from values already saved on the device, so owned items look dimmed before
		// the inventory query answers.
		checkLocks ();
		//This is the code that is needed to initialize the plugin. You 
		//can grab your key from the developer console.
		string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		GoogleIAB.init( key );

		//Event listeners

		//Registreren on a successfull purchases
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

		onTimeclick = false;

		//Check to see if you already have the item or not.
		string[] items = new string[]{"com.norvatec.traindrivinggames3d.noads","com.norvatec.traindrivinggames3d.unlockalllevels",
			"com.norvatec.traindrivinggames3d.unlockalltrains"};//Need to be written the same as the SKU above
		// The answer arrives later through queryInventorySucceededEvent or
		// queryInventoryFailedEvent.
		GoogleIAB.queryInventory( items );
	}

	/// <summary>
	/// An item counts as owned when its PlayerPrefs value matches the value the purchase handlers
	/// write. For example, LevelsUnlocked 10 leaves the second button opaque and 11 dims it, and
	/// the trains need all four keys set to "true".
	/// </summary>
	void checkLocks ()
	{
		if (PlayerPrefs.GetString (gameEnum.NoAds) == "true"&&!onTimeclick) {
			// Fades to alpha 0.2 over 0.25 seconds, starting after a 0.25 second delay; the same
			// tween is used for every owned button.
			iTween.FadeTo (buy_btn1.gameObject, iTween.Hash ("alpha", 0.2, "time", 0.25, "delay", 0.25));
		} 
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 11) {
			iTween.FadeTo (buy_btn2.gameObject, iTween.Hash ("alpha", 0.2, "time", 0.25, "delay", 0.25));
		} 
		if (PlayerPrefs.GetString (gameEnum.Train2unlocked) == "true" && PlayerPrefs.GetString (gameEnum.Train3unlocked) == "true" &&
		    PlayerPrefs.GetString (gameEnum.Train4unlocked) == "true" && PlayerPrefs.GetString (gameEnum.Train5unlocked) == "true") {
			iTween.FadeTo (buy_btn3.gameObject, iTween.Hash ("alpha", 0.2, "time", 0.25, "delay", 0.25));
		} 
	}
	/// <summary>
	/// Writes the same PlayerPrefs values as the inventory handler for the bought product, then
	/// lets checkLocks reapply the fades from stored state.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		
		onTimeclick = false;
		if (purchase.productId == "com.norvatec.traindrivinggames3d.noads") {
			PlayerPrefs.SetString (gameEnum.NoAds, "true");
			iTween.FadeTo (buy_btn1.gameObject, iTween.Hash ("alpha", 0.2, "time", 0.25, "delay", 0.25));
		} 
		if (purchase.productId == "com.norvatec.traindrivinggames3d.unlockalllevels") {
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 11);
			iTween.FadeTo (buy_btn2.gameObject, iTween.Hash ("alpha", 0.2, "time", 0.25, "delay", 0.25));
		} 
		if (purchase.productId == "com.norvatec.traindrivinggames3d.unlockalltrains") {
			PlayerPrefs.SetString (gameEnum.Train2unlocked, "true");
			PlayerPrefs.SetString (gameEnum.Train3unlocked, "true");
			PlayerPrefs.SetString (gameEnum.Train4unlocked, "true");
			PlayerPrefs.SetString (gameEnum.Train5unlocked, "true");
			iTween.FadeTo (buy_btn3.gameObject, iTween.Hash ("alpha", 0.2, "time", 0.25, "delay", 0.25));
		} 
		checkLocks ();
	}

	/// <summary>
	/// Frees the buttons for new clicks and queries the store again, so any product it reports as
	/// owned is still recorded on the device.
	/// </summary>
	void purchaseFailedEvent( string error, int errorcode )
	{
		onTimeclick = false;
		string[] items = new string[]{"com.norvatec.traindrivinggames3d.noads","com.norvatec.traindrivinggames3d.unlockalllevels",
			"com.norvatec.traindrivinggames3d.unlockalltrains"};//Need to be written the same as the SKU above
		GoogleIAB.queryInventory( items );
	}

	void queryInventoryFailedEvent( string error )
	{
		
	}
	
	/// <summary>
	/// Only ever marks products as owned and never clears a key, so products missing from the list
	/// keep whatever is already stored on the device.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		foreach( var purchase in purchases )
		{
			if( purchase.productId == "com.norvatec.traindrivinggames3d.noads" )
			{
				PlayerPrefs.SetString (gameEnum.NoAds, "true");
			}
			if( purchase.productId == "com.norvatec.traindrivinggames3d.unlockalllevels" )
			{
				PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 11);

			}
			if( purchase.productId == "com.norvatec.traindrivinggames3d.unlockalltrains" )
			{
				PlayerPrefs.SetString (gameEnum.Train2unlocked, "true");
				PlayerPrefs.SetString (gameEnum.Train3unlocked, "true");
				PlayerPrefs.SetString (gameEnum.Train4unlocked, "true");
				PlayerPrefs.SetString (gameEnum.Train5unlocked, "true");


			}



		}
		checkLocks ();
	}
	
		// Update is called once per frame
	void Update () {
	if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			//Check if we touch UI
			RaycastHit hit;
			// Buttons are matched by GameObject name within 10000 units, so renaming the scene
			// objects stops their purchases.
			if (Physics.Raycast (ray, out hit, 10000)) {
				if (hit.collider.gameObject.name == "BuyBtn1") {
					print ("Noadds");
					if (PlayerPrefs.GetString (gameEnum.NoAds) != "true") {
						print ("purchasing  noads");
						GoogleIAB.purchaseProduct ("com.norvatec.traindrivinggames3d.noads", "payload that gets stored and returned");
						onTimeclick = true;
					}
				}
				if (hit.collider.gameObject.name == "BuyBtn2") {
					// 10 or below means the level unlock is not stored yet, matching the threshold
					// of 11 that checkLocks uses.
					if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) <= 10) {
						if (!onTimeclick) {
							Debug.Log ("Unlock all Trains");
							GoogleIAB.purchaseProduct ("com.norvatec.traindrivinggames3d.unlockalllevels", "payload that gets stored and returned");
							onTimeclick = true;
						}
					}
				}
				if (hit.collider.gameObject.name == "BuyBtn3") {
					if (onTimeclick == false) {
						// A purchase is offered while at least one of the four train keys is not
						// "true".
						if (PlayerPrefs.GetString (gameEnum.Train2unlocked) != "true" ||
							PlayerPrefs.GetString (gameEnum.Train3unlocked) != "true" ||
							PlayerPrefs.GetString (gameEnum.Train4unlocked) != "true" ||
							PlayerPrefs.GetString (gameEnum.Train5unlocked) != "true") {
							Debug.Log ("unlockalllevels");
							GoogleIAB.purchaseProduct ("com.norvatec.traindrivinggames3d.unlockalltrains", "payload that gets stored and returned");
							onTimeclick = true;
						}
					}
				}
			}
		}
	}
}
