/*
 * Sells four gold-coin products through the StoreKit PaymentManager singleton, and all of its
 * state and handlers are static. init registers the product ids, subscribes the handlers to the
 * manager's events and loads the store, so it must run before buyItem for any result to be
 * handled. When a transaction finishes as purchased or restored, UnlockProducts credits the coins.
 * Every finished transaction shows a popup, and if Memory.VehicleDescription is empty the game
 * returns to the garage screen.
 */
using UnityEngine;
using SA.Common.Pattern;
using SA.IOSNative.StoreKit;

public class PaymentManageriOS : MonoBehaviour
{

    public const string Gold5 = "5Gold";
    public const string Gold25 = "25Gold";
    public const string Gold75 = "75Gold";
    public const string Gold150 = "150Gold";

    /// <summary>
    /// Guards init so each handler is subscribed only once; a second subscription would make every
    /// event run that handler twice.
    /// </summary>
    private static bool IsInitialized = false;

    /// <summary>
    /// Initialize payment implementation
    /// </summary>
    public static void init()
    {
        if (!IsInitialized)
        {
            Singleton<PaymentManager>.Instance.AddProductId(Gold5);
            Singleton<PaymentManager>.Instance.AddProductId(Gold25);
            Singleton<PaymentManager>.Instance.AddProductId(Gold75);
            Singleton<PaymentManager>.Instance.AddProductId(Gold150);

            PaymentManager.OnVerificationComplete += HandleOnVerificationComplete;
            PaymentManager.OnStoreKitInitComplete += OnStoreKitInitComplete;
            PaymentManager.OnTransactionComplete += OnTransactionComplete;
            PaymentManager.OnRestoreComplete += OnRestoreComplete;


            IsInitialized = true;
            // The store is loaded only after the handlers are attached, so the result of loading
            // reaches OnStoreKitInitComplete.
            Singleton<PaymentManager>.Instance.LoadStore(false);
        }
    }

    /// <summary>
    /// Buys the item.
    /// </summary>
    /// <param name="productId">Product identifier.</param>
    public static void buyItem(string productId)
    {
        // Nothing is returned here; the outcome arrives later through OnTransactionComplete.
        Singleton<PaymentManager>.Instance.BuyProduct(productId);
    }

    /// <summary>
    /// Adds the coin amount to both the spendable and the lifetime totals and sets LockedAccount to
    /// 0 in memory and PlayerPrefs. For example, Gold25 with GoldCash at 10 leaves it at 35. An id
    /// that matches no case changes nothing.
    /// </summary>
    private static void UnlockProducts(string productIdentifier)
    {

        switch (productIdentifier)
        {
            case Gold5:
                Memory.GoldCash = Memory.GoldCash + 5;
                Memory.GoldCashTotal = Memory.GoldCashTotal + 5;
                Memory.LockedAccount = 0;
                PlayerPrefs.SetInt("LockedAccount", 0);
                break;
            case Gold25:
                Memory.GoldCash = Memory.GoldCash + 25;
                Memory.GoldCashTotal = Memory.GoldCashTotal + 25;
                Memory.LockedAccount = 0;
                PlayerPrefs.SetInt("LockedAccount", 0);
                break;
            case Gold75:
                Memory.GoldCash = Memory.GoldCash + 75;
                Memory.GoldCashTotal = Memory.GoldCashTotal + 75;
                Memory.LockedAccount = 0;
                PlayerPrefs.SetInt("LockedAccount", 0);
                break;

            case Gold150:
                Memory.GoldCash = Memory.GoldCash + 150;
                Memory.GoldCashTotal = Memory.GoldCashTotal + 150;
                Memory.LockedAccount = 0;
                PlayerPrefs.SetInt("LockedAccount", 0);
                break;
          
        }


    }

    static void OnTransactionComplete(SA.IOSNative.StoreKit.PurchaseResult result)
    {
        switch (result.State)
        {
            // A restored transaction takes the same path as a new purchase, so it also credits the
            // coins.
            case SA.IOSNative.StoreKit.PurchaseState.Purchased:
            case SA.IOSNative.StoreKit.PurchaseState.Restored:
                UnlockProducts(result.ProductIdentifier);

                break;
            case SA.IOSNative.StoreKit.PurchaseState.Deffered:

                break;
            case SA.IOSNative.StoreKit.PurchaseState.Failed:

                break;


        }


        // Failed is the only state that shows the error popup. Every other state, Deffered
        // included, takes the success branch.
        if (result.State == SA.IOSNative.StoreKit.PurchaseState.Failed)
        {
            IOSNativePopUpManager.showMessage("Transaction Failed", "Error code: " + result.Error.Code + "\n" + "Error description:" + result.Error.Message);

            // Both branches send the player to the garage screen when no vehicle is described.
            if (Memory.VehicleDescription == string.Empty)
            {
                MainMenu.Condition = "Turn Key";
                Memory.GameScreen = "GarageAllCars";
            }
        }
        else
        {
            IOSNativePopUpManager.showMessage("Purchase Successful", "Gold Coins Added To Your Game");
            if (Memory.VehicleDescription == string.Empty)
            {
                MainMenu.Condition = "Turn Key";
                Memory.GameScreen = "GarageAllCars";
            }

        }




    }



    static void OnRestoreComplete(SA.IOSNative.StoreKit.RestoreResult res)
    {
        // Shows a popup on success and on failure. Coins from restored items are credited per
        // transaction in OnTransactionComplete, not here.
        if (res.IsSucceeded)
        {
            IOSNativePopUpManager.showMessage("Success", "Restore Compleated");

        }
        else
        {
            IOSNativePopUpManager.showMessage("Error: " + res.Error.Code, res.Error.Message);
        }
    }

    static void HandleOnVerificationComplete(SA.IOSNative.StoreKit.VerificationResponse response)
    {


        // Reports the verification status to the player and does not change any game state.
        IOSNativePopUpManager.showMessage("Verification", "Transaction verification status: " + response.Status.ToString());
    }


    static void OnStoreKitInitComplete(SA.Common.Models.Result result)
    {
        if (result.IsSucceeded)
        {
            // Counts the products that StoreKit reports as available after a successful load.
            // Nothing is done when the load fails.
            int avaliableProductsCount = 0;
            foreach (SA.IOSNative.StoreKit.Product tpl in Singleton<PaymentManager>.Instance.Products)
            {
                if (tpl.IsAvailable)
                {
                    avaliableProductsCount++;
                }
            }
        }
        else
        {


        }
    }
}
