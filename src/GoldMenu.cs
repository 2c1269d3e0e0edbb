/*
 * Shows a gold-coin store screen and sends each chosen pack to the platform's billing: iOS calls
 * go to PaymentManageriOS, and Android calls go to the IAPCross singleton. On Android, Awake
 * subscribes four callbacks and connects once per process. Control then moves through connect,
 * inventory load, consume of every listed purchase and the gold credit, and gold is only added in
 * OnConsumeComplete after a consume succeeds. OnGUI draws only while Memory.GameScreen is "Gold".
 * It shows a "Store Not Loaded" message instead while billing isn't ready. Nothing in this class
 * credits gold for iOS purchases.
 */
using UnityEngine;
using IAPC.Android.Core;
using IAPC.Android.Util;
using SA.IOSNative.StoreKit;
using System.Collections.Generic;

public class GoldMenu : MonoBehaviour {

	/// <summary>
	/// Loaded once in Start from Resources and applied to GUI.skin at the start of each drawn
	/// frame.
	/// </summary>
	GUISkin gSkin;
	
	/// <summary>
	/// Static, so it outlives this component: a later GoldMenu instance skips Android setup.
	/// Without it, each instance would add its own subscriptions, and one consume would credit gold
	/// once per subscriber.
	/// </summary>
	static bool IsInitialized = false;

	// Use this for initialization
	void Awake() 
	{
		// The iOS branch has no IsInitialized guard, so init runs on every Awake.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			PaymentManageriOS.init();
		}
		else if(Application.platform == RuntimePlatform.Android)	
		{
			if(!IsInitialized)
			{
				IAPCross.Instance.IsDebugEnable = true;
				IAPCross.Instance.FakeResultInEditor = IAPCross.FakeResults.SUCCESS;
				
				// The handlers are attached before Connect so that the connect completion, and the
				// inventory load it starts, reach this class.
				IAPCross.Instance.OnConnectCompleteEvent += new IAPCross.OnConnectCompleteDel(OnConnectComplete);
				IAPCross.Instance.OnInventoryLoadCompleteEvent +=  new IAPCross.OnInventoryLoadCompleteDel(OnInventoryLoadComplete);
				IAPCross.Instance.OnPurchaseCompleteEvent +=  new IAPCross.OnPurchaseCompleteDel(OnPurchaseComplete);
				IAPCross.Instance.OnConsumeCompleteEvent +=  new IAPCross.OnConsumeCompleteDel(OnConsumeComplete);
				
				// Only starts a connection when none exists or is pending, so a second connect
				// never overlaps the first.
				if(!IAPCross.Instance.IsConnected && !IAPCross.Instance.IsConnectInProgress)
				{
					// These Android product IDs are lower case, and each must match a case in
					// OnConsumeComplete, or a bought pack is consumed without any gold being
					// credited.
					IAPCross.Instance.Connect(new string[]{"5gold","25gold","75gold","150gold"},"YOUR_GOOGLE_PLAY_PUBLIC_KEY");
				}

				// Set even if the connect attempt fails; after that, only the Retry button in
				// OnGUI reconnects.
				IsInitialized = true;
			}
		}
		
	}
	
	void Start () 
	{	
		// The skin name depends on Memory.ScreenWidth: for a value of 1024 the asset loaded is
		// "GUI_Gold1024". The "as" cast gives null when the asset is missing or isn't a GUISkin.
		gSkin = Resources.Load("GUI_Gold" + Memory.ScreenWidth) as GUISkin;	
	}
	

	
	void OnGUI ()
	{
		// OnGUI runs for every GUI event while the component is enabled, so this early return is
		// what hides the whole store on other screens.
		if(Memory.GameScreen != "Gold") 
		{
			return;
		}
		GUI.skin = gSkin;
		// Lower depth values draw on top, so GUI drawn with a depth below 2 appears over this
		// menu.
		GUI.depth = 2;
		
		
		// iOS readiness comes from PaymentManager.Instance, not from PaymentManageriOS, which does
		// init and buying. IsStoreLoaded is read before the platform check, so it is evaluated on
		// every platform.
		if(!PaymentManager.Instance.IsStoreLoaded && Application.platform == RuntimePlatform.IPhonePlayer) {
			GUI.Label(new Rect(0 * Screen.width, 0 * Screen.height, Screen.width, .82f * Screen.height), "Store Not Loaded", "BigText");
			return; }
		
		if(!IAPCross.Instance.IsConnected && Application.platform == RuntimePlatform.Android)
		{
			GUI.Label(new Rect(0 * Screen.width, 0 * Screen.height, Screen.width, .82f * Screen.height), "Store Not Loaded", "BigText");
			
			// This branch is reached only while disconnected, so the button needs no IsConnected
			// check. A successful connect fires OnConnectComplete, which loads the inventory as at
			// startup.
			if(GUI.Button(new Rect(.41f * Screen.width, .46f * Screen.height, .18f * Screen.width,.075f * Screen.height), "Retry", "PurchaseButton"))
			{
				if(!IAPCross.Instance.IsConnectInProgress)
				{
					IAPCross.Instance.Connect(new string[]{"5gold","25gold","75gold","150gold"},"YOUR_GOOGLE_PLAY_PUBLIC_KEY");
				}
			}
			return;
		}
		
		
		// At these two widths the GUI is squashed vertically to 80% and moved down by 10% of the
		// height: y = 0 maps to .1h and y = h maps to .9h, which centres the layout.
		if(Screen.width == 1024 || Screen.width == 2048)
		{
			GUI.matrix=Matrix4x4.TRS(new Vector3(0,.1f*Screen.height,0),Quaternion.identity,new Vector3(1f, .8f, 1f));	
		}
		
		
		// First Column
		GUI.Label(new Rect(.024f * Screen.width, .088f * Screen.height, .07f * Screen.width,.22f * Screen.height), string.Empty, "Frame1");
		// Each column is a three-by-three grid of frame pieces. The widths .07 + .07 + .08 add to
		// .22, so the first column spans .024 to .244, and the rows end at .308, .445 and .655 of
		// the height.
		GUI.Label(new Rect(.094f * Screen.width, .088f * Screen.height, .07f * Screen.width,.22f * Screen.height), string.Empty, "Frame2");
		GUI.Label(new Rect(.164f * Screen.width, .088f * Screen.height, .08f * Screen.width,.22f * Screen.height), string.Empty, "Frame3");
		
		GUI.Label(new Rect(.024f * Screen.width, .308f * Screen.height, .07f * Screen.width,.137f * Screen.height), string.Empty, "Frame4");
		GUI.Label(new Rect(.094f * Screen.width, .308f * Screen.height, .07f * Screen.width,.137f * Screen.height), string.Empty, "Frame5");
		GUI.Label(new Rect(.164f * Screen.width, .308f * Screen.height, .08f * Screen.width,.137f * Screen.height), string.Empty, "Frame6");
		
		GUI.Label(new Rect(.024f* Screen.width, .445f * Screen.height, .07f * Screen.width,.21f * Screen.height), string.Empty, "Frame7");
		GUI.Label(new Rect(.094f * Screen.width, .445f * Screen.height, .07f * Screen.width,.21f * Screen.height), string.Empty, "Frame8");
		GUI.Label(new Rect(.164f * Screen.width, .445f * Screen.height, .08f * Screen.width,.21f * Screen.height), string.Empty, "Frame9");
		
		
		//Second Column
		GUI.Label(new Rect(.268f * Screen.width, .088f * Screen.height, .097f * Screen.width,.22f * Screen.height), string.Empty, "Frame1");
		// The second column uses the same .22 total width split differently, .097 + .07 + .053,
		// starting at .268.
		GUI.Label(new Rect(.365f * Screen.width, .088f * Screen.height, .07f * Screen.width,.22f * Screen.height), string.Empty, "Frame2A");
		GUI.Label(new Rect(.435f * Screen.width, .088f * Screen.height, .053f * Screen.width,.22f * Screen.height), string.Empty, "Frame3A");
		
		GUI.Label(new Rect(.268f * Screen.width, .308f * Screen.height, .07f * Screen.width,.137f * Screen.height), string.Empty, "Frame4");
		GUI.Label(new Rect(.338f * Screen.width, .308f * Screen.height, .07f * Screen.width,.137f * Screen.height), string.Empty, "Frame5");
		GUI.Label(new Rect(.408f * Screen.width, .308f * Screen.height, .08f * Screen.width,.137f * Screen.height), string.Empty, "Frame6");
		
		GUI.Label(new Rect(.268f * Screen.width, .445f * Screen.height, .07f * Screen.width,.21f * Screen.height), string.Empty, "Frame7");
		GUI.Label(new Rect(.338f * Screen.width, .445f * Screen.height, .07f * Screen.width,.21f * Screen.height), string.Empty, "Frame8");
		GUI.Label(new Rect(.408f * Screen.width, .445f * Screen.height, .08f * Screen.width,.21f * Screen.height), string.Empty, "Frame9");
		
		
		//Third Column
		GUI.Label(new Rect(.512f * Screen.width, .088f * Screen.height, .053f * Screen.width,.22f * Screen.height), string.Empty, "Frame1AR");
		// The third and fourth columns use the mirrored "R" styles. Their left edges, .512 and
		// .756, keep the .244 step between columns.
		GUI.Label(new Rect(.565f * Screen.width, .088f * Screen.height, .07f * Screen.width,.22f * Screen.height), string.Empty, "Frame2AR");
		GUI.Label(new Rect(.635f * Screen.width, .088f * Screen.height, .097f * Screen.width,.22f * Screen.height), string.Empty, "Frame3R");
		
		GUI.Label(new Rect(.512f * Screen.width, .308f * Screen.height, .07f * Screen.width,.137f * Screen.height), string.Empty, "Frame4R");
		GUI.Label(new Rect(.582f * Screen.width, .308f * Screen.height, .07f * Screen.width,.137f * Screen.height), string.Empty, "Frame5R");
		GUI.Label(new Rect(.652f * Screen.width, .308f * Screen.height, .08f * Screen.width,.137f * Screen.height), string.Empty, "Frame6R");
		
		GUI.Label(new Rect(.512f * Screen.width, .445f * Screen.height, .07f * Screen.width,.21f * Screen.height), string.Empty, "Frame7R");
		GUI.Label(new Rect(.582f * Screen.width, .445f * Screen.height, .07f * Screen.width,.21f * Screen.height), string.Empty, "Frame8R");
		GUI.Label(new Rect(.652f * Screen.width, .445f * Screen.height, .08f * Screen.width,.21f * Screen.height), string.Empty, "Frame9R");
		
		
		//Fourth Column
		GUI.Label(new Rect(.756f * Screen.width, .088f * Screen.height, .07f * Screen.width,.22f * Screen.height), string.Empty, "Frame1R");
		GUI.Label(new Rect(.826f * Screen.width, .088f * Screen.height, .07f * Screen.width,.22f * Screen.height), string.Empty, "Frame2R");
		GUI.Label(new Rect(.896f * Screen.width, .088f * Screen.height, .08f * Screen.width,.22f * Screen.height), string.Empty, "Frame3R");
		
		GUI.Label(new Rect(.756f * Screen.width, .308f * Screen.height, .07f * Screen.width,.137f * Screen.height), string.Empty, "Frame4R");
		GUI.Label(new Rect(.826f * Screen.width, .308f * Screen.height, .07f * Screen.width,.137f * Screen.height), string.Empty, "Frame5R");
		GUI.Label(new Rect(.896f * Screen.width, .308f * Screen.height, .08f * Screen.width,.137f * Screen.height), string.Empty, "Frame6R");
		
		GUI.Label(new Rect(.756f * Screen.width, .445f * Screen.height, .07f * Screen.width,.21f * Screen.height), string.Empty, "Frame7R");
		GUI.Label(new Rect(.826f * Screen.width, .445f * Screen.height, .07f * Screen.width,.21f * Screen.height), string.Empty, "Frame8R");
		GUI.Label(new Rect(.896f * Screen.width, .445f * Screen.height, .08f * Screen.width,.21f * Screen.height), string.Empty, "Frame9R");
		
		
		// Restore hint text
		GUI.Label(new Rect(0 * Screen.width, .625f * Screen.height, 1 * Screen.width,.16f * Screen.height), "To Restore Your Cars On A New Device, Please See Help Menu Under The Account Section", "Text");
		
		
		
		// First price
		if(GUI.Button(new Rect(.030f * Screen.width, .07f * Screen.height, .208f * Screen.width,.36f * Screen.height), string.Empty, "Gold5"))
		{
			// iOS product IDs start with a capital G ("5Gold"), unlike the Android IDs, so each
			// platform's string must be kept separate when products are renamed.
			if(Application.platform == RuntimePlatform.IPhonePlayer) // apple version
			{
				PaymentManageriOS.buyItem("5Gold");
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				// The first argument is the product ID that comes back in OnPurchaseComplete and
				// OnConsumeComplete, so it must be one of the IDs passed to Connect.
				IAPCross.Instance.Purchase("5gold", "5 Gold");
			}
		}
		
		
		// Second price
		if(GUI.Button(new Rect(.274f * Screen.width, .07f * Screen.height, .208f * Screen.width,.36f * Screen.height), string.Empty, "Gold20"))
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer) // apple version
			{
				// The large image buttons and the Order buttons below start the same purchase; a
				// change to a pack's ID has to be made in both places on both platforms.
				PaymentManageriOS.buyItem("25Gold");
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				IAPCross.Instance.Purchase("25gold", "25 Gold");
			}
		}	
		
		// Third price
		if(GUI.Button(new Rect(.518f * Screen.width, .07f * Screen.height, .208f * Screen.width,.36f * Screen.height), string.Empty, "Gold75"))
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer) // apple version
			{
				PaymentManageriOS.buyItem("75Gold");
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				IAPCross.Instance.Purchase("75gold", "75 Gold");
			}
		}
		
		// Fourth price
		if(GUI.Button(new Rect(.762f * Screen.width, .07f * Screen.height, .208f * Screen.width,.36f * Screen.height), string.Empty, "Gold100"))
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer) // apple version
			{
				PaymentManageriOS.buyItem("150Gold");
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				IAPCross.Instance.Purchase("150gold", "150 Gold");
			}
		}
		
		
		// Gold descriptions
		GUI.Label(new Rect(.024f * Screen.width, .38f * Screen.height, .22f * Screen.width,.16f * Screen.height), "Purchase Five Gold", "Text");
		// Prices are fixed text and are not read from the store's product details, so they do not
		// follow store pricing or currency.
		GUI.Label(new Rect(.024f * Screen.width, .43f * Screen.height, .22f * Screen.width,.16f * Screen.height), "Coins for $0.99 USD", "Text");
		
		GUI.Label(new Rect(.268f * Screen.width, .38f * Screen.height, .22f * Screen.width,.16f * Screen.height), "Purchase 25 Gold", "Text");
		GUI.Label(new Rect(.268f * Screen.width, .43f * Screen.height, .22f * Screen.width,.16f * Screen.height), "Coins for $4.99 USD", "Text");

		GUI.Label(new Rect(.512f * Screen.width, .38f * Screen.height, .22f * Screen.width,.16f * Screen.height), "Purchase 75 Gold", "Text");
		GUI.Label(new Rect(.512f * Screen.width, .43f * Screen.height, .22f * Screen.width,.16f * Screen.height), "Coins for $9.99 USD", "Text");
		
		GUI.Label(new Rect(.756f * Screen.width, .38f * Screen.height, .22f * Screen.width,.16f * Screen.height), "Purchase 150 Gold", "Text");
		GUI.Label(new Rect(.756f * Screen.width, .43f * Screen.height, .22f * Screen.width,.16f * Screen.height), "Coins for $14.99 USD", "Text");
		
		
		// Order buttons
		if(GUI.Button(new Rect(.044f * Screen.width, .547f * Screen.height, .18f * Screen.width,.075f * Screen.height), "Order", "PurchaseButton"))
		{
			// Same actions as the large buttons above, placed at .547 of the height under each
			// pack's description.
			if(Application.platform == RuntimePlatform.IPhonePlayer) // apple version
			{
				PaymentManageriOS.buyItem("5Gold");
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				IAPCross.Instance.Purchase("5gold", "5 Gold");
			}
		}
		
		if(GUI.Button(new Rect(.288f * Screen.width, .547f * Screen.height, .18f * Screen.width,.075f * Screen.height), "Order", "PurchaseButton"))
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer) // apple version
			{
				PaymentManageriOS.buyItem("25Gold");
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				IAPCross.Instance.Purchase("25gold", "25 Gold");
			}
		}
		
		if(GUI.Button(new Rect(.532f * Screen.width, .547f * Screen.height, .18f * Screen.width,.075f * Screen.height), "Order", "PurchaseButton"))
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer) // apple version
			{
				PaymentManageriOS.buyItem("75Gold");
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				IAPCross.Instance.Purchase("75gold", "75 Gold");
			}
		}
		
		if(GUI.Button(new Rect(.776f * Screen.width, .547f * Screen.height, .18f * Screen.width,.075f * Screen.height), "Order", "PurchaseButton"))
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer) // apple version
			{
				PaymentManageriOS.buyItem("150Gold");
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				IAPCross.Instance.Purchase("150gold", "150 Gold");
			}
		}
		
	}
	
	#region UNITY_ANDROID_CALLBACKS
	
	///<summary>
	///free system resources when game ending
	///</summary>
	private void OnApplicationQuit()
	{
		// Called on every platform, iOS included, when the application quits.
		IAPCross.Instance.Dispose();
	}
	
	#region IAPCross_CALLBACKS_EVENTS
	
	///<summary>
	///Occurs when a consume request completes: credits the purchased gold and unlocks the account
	///</summary>
	void OnConsumeComplete(IAPCrossResult result, Purchase purchase) 
	{
		// A failed consume credits nothing. The purchase stays unconsumed, so the consume loop in
		// OnInventoryLoadComplete can retry it on the next inventory load.
		if(result.IsSuccess)
		{
			// A product ID with no matching case is consumed without credit and without unlocking
			// the account.
			switch(purchase.ProductId)
			{
			case "5gold":
				// Both counters grow by the pack size: with GoldCash at 10, a consumed "25gold"
				// makes it 35, and GoldCashTotal also rises by 25.
				Memory.GoldCash += 5;
				Memory.GoldCashTotal += 5;
				Memory.LockedAccount = 0;
				// Only the unlock flag is written to PlayerPrefs here; the gold counters are
				// changed in Memory and not saved in this class.
				PlayerPrefs.SetInt("LockedAccount", 0);
				break;
			case "25gold":
				Memory.GoldCash += 25;
				Memory.GoldCashTotal += 25;
				Memory.LockedAccount = 0;
				PlayerPrefs.SetInt("LockedAccount", 0);
				break;
			case "75gold":
				Memory.GoldCash += 75;
				Memory.GoldCashTotal += 75;
				Memory.LockedAccount = 0;
				PlayerPrefs.SetInt("LockedAccount", 0);
				break;
			case "150gold":
				Memory.GoldCash += 150;
				Memory.GoldCashTotal += 150;
				Memory.LockedAccount = 0;
				PlayerPrefs.SetInt("LockedAccount", 0);
				break;
			}
			
			
		}
	}
	
	///<summary>
	///Occurs when a purchase flow complete
	///</summary>
	void OnPurchaseComplete(IAPCrossResult result, Purchase purchase)
	{
		// No gold is credited yet; crediting waits for the consume this line starts, so a purchase
		// is counted once its consume succeeds.
		if(result.IsSuccess)
		{
			//IF YOU PURCHASE TYPE IS INAPP (NOT SUBS) YOU MUST CALL Consume METHOD WITH WHICH IS PurchaseProduct ID
			IAPCross.Instance.Consume(purchase.ProductId);
		}
	}
	
	///<summary>
	///Occurs when Inventory load complete : Inventory is nothing but list of your currently ownned items,
	///IAPCross automatically fills Inventory with list of un-Consumed ItemType.Inapp purchases
	///which you can call by calling IAPCross.Instance.LoadInventory() method
	///</summary>
	void OnInventoryLoadComplete(IAPCrossResult result, List<Purchase> purchases, List<SkuDetail> products)
	{
		// Runs only after a connect, because OnConnectComplete is the only caller of LoadInventory
		// here.
		if(result.IsSuccess)
		{
			//REMEMBER BEST PRACTICE IS TO CONSUME YOUR NOT CONSUMMED ITEM WHEN GAME LAUNCHED
			foreach (Purchase pIap in purchases)
			{
				// Each consume fires OnConsumeComplete, so purchases bought but left unconsumed in
				// an earlier session are credited here at launch or reconnect.
				IAPCross.Instance.Consume(pIap.ProductId);
			}
		}
	}

	
	///<summary>
	///Occurs when iabHelper performs a connection to GooglePlay
	///</summary>
	void OnConnectComplete(IAPCrossResult result)
	{	
		//LOAD INAPP SKU
		IAPCross.Instance.LoadInventory();
	}
	#endregion

	#endregion
	
}
