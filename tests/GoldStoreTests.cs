/*
 * Opens the Gold screen with Application.platform set to iPhone or Android and checks when orders
 * credit Memory.GoldCash: only when the payment side reports paid (PaymentManager.Paid on iPhone,
 * IAPCross.Paid on Android). A paid order also adds to GoldCashTotal and clears LockedAccount, and
 * on iPhone also in PlayerPrefs.
 */
using IAPC.Android.Core;
using SA.IOSNative.StoreKit;
using UnityEngine;
using Xunit;
using static World;

public class GoldStoreTests
{
    private static void Store(RuntimePlatform platform, string description = "", System.Action setup = null)
    {
        Garage("Gold", () =>
        {
            Application.platform = platform;
            Memory.VehicleDescription = description;
            setup?.Invoke();
        });
    }

    [Fact]
    public void The_iphone_store_shows_four_packs_and_an_order_comes_back_unpaid()
    {
        Store(RuntimePlatform.IPhonePlayer, "Street car");
        foreach (var pack in new[] { "Gold5", "Gold20", "Gold75", "Gold100" })
        {
            World.Press(pack);
            Assert.Equal("Gold", Memory.GameScreen);
        }
        Assert.Equal(0, Memory.GoldCash);

        Memory.VehicleDescription = string.Empty;
        World.Press("Order", 2);
        Assert.Equal(0, Memory.GoldCash);
        Assert.Equal("GarageAllCars", Memory.GameScreen);
        Assert.Equal("Turn Key", MainMenu.Condition);
    }

    [Fact]
    public void Each_paid_iphone_product_credits_its_gold_and_unlocks_the_account()
    {
        Store(RuntimePlatform.IPhonePlayer, "Street car");
        PaymentManager.Paid = true;
        Memory.LockedAccount = 1;
        Memory.GoldCashTotal = 10;
        for (var order = 0; order < 4; order++)
        {
            World.Press("Order", order);
        }
        // Orders 0 to 3 together credit 255, and the total rises from 10 by the same 255.
        Assert.Equal(255, Memory.GoldCash);
        Assert.Equal(265, Memory.GoldCashTotal);
        Assert.Equal(0, Memory.LockedAccount);
        Assert.Equal(0, PlayerPrefs.GetInt("LockedAccount", 1));
        Assert.Equal("Gold", Memory.GameScreen);
    }

    [Fact]
    public void The_android_store_offers_retry_while_not_connected_and_orders_come_back_unpaid()
    {
        Store(RuntimePlatform.Android);
        // Disposing the connection makes the screen offer Retry, which reconnects. An order
        // through it still credits nothing without IAPCross.Paid.
        IAPCross.Instance.Dispose();
        Frames();
        Assert.True(Shows("Store Not Loaded"));
        World.Press("Retry");
        Assert.False(Shows("Store Not Loaded"));
        World.Press("Order", 3);
        Assert.Equal(0, Memory.GoldCash);
    }

    [Fact]
    public void An_android_purchase_is_consumed_then_credited_and_one_left_over_is_consumed_at_connect()
    {
        // A paid purchase left unconsumed before the screen opens is consumed at connect and
        // credits 75. Order 1 then adds 25, giving 100, and GoldCashTotal counts both.
        Store(RuntimePlatform.Android, setup: () =>
        {
            IAPCross.Paid = true;
            IAPCross.Instance.Connect(new[] { "75gold" }, "key");
            IAPCross.Instance.Purchase("75gold", "75 Gold");
            IAPCross.Instance.Dispose();
        });
        Assert.Equal(75, Memory.GoldCash);

        Memory.LockedAccount = 1;
        World.Press("Order", 1);
        Assert.Equal(100, Memory.GoldCash);
        Assert.Equal(100, Memory.GoldCashTotal);
        Assert.Equal(0, Memory.LockedAccount);
    }
}
