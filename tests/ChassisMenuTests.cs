/*
 * Drives the garage's chassis screens through World and checks what they write to Memory. Each
 * fitted part is a digit, or a run of digits, at a fixed index of Memory.VehicleID: 39 wheelie
 * bars, 40 cage, 41–42 wheels, 43 rear tyres, 44 brakes, 50 suspension, 51 transmission module, 53
 * on gear ratios and 74 on rpm. VehiclePartsInventory marks owned parts at the same index. The
 * tests set cash, PartIndex or digits in Memory, run frames, press labelled buttons and read the
 * digits back.
 */
using UnityEngine;
using Xunit;

public class ChassisMenuTests
{
    /// <summary>
    /// Reads count characters of Memory.VehicleID starting at index at; for example, Digits(41, 2)
    /// gives both wheel digits.
    /// </summary>
    private static string Digits(int at, int count = 1) => Memory.VehicleID.Substring(at, count);

    /// <summary>
    /// Reads the same digit from the Vehicle on the LeftCar object, to check that a purchase
    /// reaches the car in the scene as well as Memory.
    /// </summary>
    private static string LeftCarDigit(int at) => World.Find("LeftCar").GetComponent<Vehicle>().VehicleID.Substring(at, 1);

    [Fact]
    public void Cage_screen_buys_with_gold_owns_the_part_removes_and_sends_a_short_player_to_gold()
    {
        World.Garage("ChassisCage");
        Memory.GoldCash = 1;
        Memory.ModCash = 1000;
        World.Frames();
        Assert.True(World.Shows("Roll Bar"));

        World.Press("Purchase");
        Assert.Equal(0, Memory.GoldCash);
        Assert.Equal("1", Digits(40));
        Assert.True(World.Shows("Installed") && World.Shows("Remove"));
        Assert.Equal("1", LeftCarDigit(40));

        // Remove and Install only flip the digit; the totals checked below show that neither costs
        // gold or cash once the part is owned.
        World.Press("Remove");
        Assert.Equal("0", Digits(40));
        World.Press("Install");
        Assert.Equal("1", Digits(40));
        Assert.Equal((0, 1000), (Memory.GoldCash, Memory.ModCash));

        World.Press("RightArrow");
        Assert.True(World.Shows("Roll Cage"));
        // The Roll Cage is not bought with the 1000 cash on hand: ModCash stays the same, and only
        // MainMenu.PopUpText is set, which is drawn on the next frame.
        World.Press("Purchase");
        Assert.Equal(1000, Memory.ModCash);
        Assert.Equal("Not Enough Cash. Would You Like To Add Gold Coins?", MainMenu.PopUpText);
        World.Frames();
        Assert.True(World.Shows(MainMenu.PopUpText));
        World.Press("OK");
        Assert.Equal(string.Empty, MainMenu.PopUpText);

        World.Press("Add Gold");
        Assert.Equal("Gold", Memory.GameScreen);
    }

    [Fact]
    public void Cage_inventory_rounds_up_to_a_whole_tier_and_cash_reaches_one_tier_past_it()
    {
        World.Garage("ChassisCage");
        // Inventory digit 4 is enough to install part 6 without buying it. Part 7 still needs
        // buying, and the purchase spends the 20000 cash to exactly 0.
        Memory.VehiclePartsInventory = World.With(Memory.VehiclePartsInventory, 40, "4");
        Memory.PartIndex = 6;
        World.Frames();
        World.Press("Install");
        Assert.Equal("6", Digits(40));

        Memory.PartIndex = 7;
        Memory.ModCash = 20000;
        World.Frames();
        Assert.True(World.Shows("Full Tube Chassis"));
        World.Press("Purchase");
        Assert.Equal(0, Memory.ModCash);
        Assert.Equal("7", Digits(40));

        Memory.VehicleID = World.With(Memory.VehicleID, 40, "0");
        Memory.VehiclePartsInventory = World.With(Memory.VehiclePartsInventory, 40, "0");
        Memory.PartIndex = 4;
        World.Frames();
        Assert.True(World.Shows("Locked"));

        Memory.PartIndex = 2;
        Memory.GoldCash = 1;
        World.Frames();
        // Index 1 picks the second Purchase button; with cash at 0 after the last purchase, it
        // answers with the use-gold-coins popup instead of buying.
        World.Press("Purchase", 1);
        Assert.Equal("Not Enough Cash. Please Use Gold Coins For Purchase.", MainMenu.PopUpText);

        World.Press("Body Color");
        Assert.Equal(3, Memory.PartIndex);
    }

    [Fact]
    public void Suspension_variants_commit_at_once_only_when_the_family_is_owned_as_after_a_purchase()
    {
        World.Garage("ChassisSuspension");
        Memory.PartIndex = 2;
        World.Frames();
        // Picking a variant of a family that is not owned moves PartIndex to 3 but leaves Memory's
        // digit at 0. Only the menu's own ChassisMenu.VehicleID shows 3, after the next frame.
        World.Press("Soft Hit (Radial)");
        Assert.Equal(3, Memory.PartIndex);
        Assert.Equal("0", Digits(50));
        World.Frames();
        Assert.Equal("3", ChassisMenu.VehicleID.Substring(50, 1));
        Assert.True(World.Shows("Locked"));

        // Once inventory digit 2 marks the family as owned, another variant is written to Memory
        // at once (Hard Hit gives 4).
        Memory.VehiclePartsInventory = World.With(Memory.VehiclePartsInventory, 50, "2");
        World.Press("Hard Hit (Slicks)");
        Assert.Equal("4", Digits(50));

        Memory.PartIndex = 5;
        Memory.GoldCash = 3;
        World.Frames();
        Assert.True(World.Shows("Four Link"));
        World.Press("Purchase");
        Assert.Equal(0, Memory.GoldCash);
        Assert.Equal("5", Digits(50));
        World.Press("Slicks, w. bars");
        Assert.Equal("9", Digits(50));

        World.Press("LeftArrow");
        World.Press("Install");
        Assert.Equal("2", Digits(50));
        Assert.Equal(0, Memory.GoldCash);
    }

    [Fact]
    public void Wheelie_bars_buy_remove_install_again_and_change_height_when_owned()
    {
        World.Garage("ChassisBars");
        Memory.GoldCash = 1;
        World.Frames();
        World.Press("Purchase");
        Assert.Equal("1", Digits(39));
        World.Press("Remove");
        Assert.Equal("0", Digits(39));
        World.Press("Install");
        Assert.Equal("1", Digits(39));
        Assert.Equal(0, Memory.GoldCash);

        World.Press("+8 inches");
        Assert.Equal("4", Digits(39));

        World.Press("RightArrow");
        Assert.Equal(8, Memory.PartIndex);
        Memory.VehiclePartsInventory = World.With(Memory.VehiclePartsInventory, 39, "5");
        World.Frames();
        World.Press("+6 inches");
        Assert.Equal("7", Digits(39));
    }

    [Fact]
    public void Brakes_screen_buys_a_brake_package_and_chutes_and_a_removed_chute_installs_again()
    {
        World.Garage("ChassisBrakes");
        Memory.ModCash = 3000;
        World.Frames();
        Assert.True(World.Shows("Disk Brake Upgrade"));
        // Index 1 is the second Purchase button, which writes brake code 1. The plain Purchase
        // then writes 4, and together the two use exactly the 3000 cash and leave PartIndex at 3.
        World.Press("Purchase", 1);
        Assert.Equal("1", Digits(44));

        World.Press("Purchase");
        Assert.Equal("4", Digits(44));
        Assert.Equal(0, Memory.ModCash);
        Assert.Equal(3, Memory.PartIndex);
        Assert.Equal("4", LeftCarDigit(44));

        Memory.GoldCash = 10;
        World.Press("RightArrow");
        World.Press("Purchase");
        Assert.Equal("5", Digits(44));
        Assert.Equal(0, Memory.GoldCash);
        World.Press("Remove");
        Assert.Equal("4", Digits(44));
        World.Press("Install");
        Assert.Equal("5", Digits(44));
        Assert.Equal((0, 0), (Memory.GoldCash, Memory.ModCash));
    }

    [Fact]
    public void Wheels_and_rear_tyres_are_bought_into_their_fields()
    {
        World.Garage("ChassisTires");
        Memory.ModCash = 1000;
        Memory.GoldCash = 1;
        World.Frames(2);
        World.Press("RightArrow", frames: 1);
        Assert.True(World.Shows("Premium Wheel 1") && World.Shows("$1 Gold"));
        World.Press("LeftArrow", frames: 1);
        Assert.True(World.Shows("Standard Wheel 1") && World.Shows("$500 Cash"));
        World.Press("Purchase");
        // The standard wheel writes 10 at 41–42 for 500 cash and marks character 0 of
        // PremiumWheels; the premium one below writes 01 for 1 gold and marks character 1.
        Assert.Equal("10", Digits(41, 2));
        Assert.Equal("1", Memory.PremiumWheels.Substring(0, 1));
        Assert.Equal(500, Memory.ModCash);

        Memory.PartIndex = 2;
        World.Frames(2);
        Assert.True(World.Shows("Premium Wheel 1"));
        World.Press("Purchase");
        Assert.Equal("01", Digits(41, 2));
        Assert.Equal("11", Memory.PremiumWheels.Substring(0, 2));
        Assert.Equal(0, Memory.GoldCash);

        ChassisMenu.PartIndex = 3;
        World.Frames();
        Assert.True(World.Shows("Drag Slicks"));
        World.Press("Purchase");
        Assert.Equal("2", Digits(43));
        Assert.Equal(0, Memory.ModCash);

        // The transmission's module browser shares the selector and goes up to 4.
        Memory.GameScreen = "ChassisTrans";
        World.Frames();
        World.Press("RightArrow");
        Assert.Equal(4, ChassisMenu.PartIndex);
        Memory.GameScreen = "ChassisTires";
        Memory.ModCash = 2000;
        World.Frames(2);
        Assert.True(World.Shows("Drag Slicks") && !World.Shows("Purchase"));
    }

    [Fact]
    public void Transmission_screen_buys_a_module_removes_and_installs_it_again_and_resets_the_gears()
    {
        World.Garage("ChassisTrans");
        // The gear-ratio digits are spoiled first, so the test can see that Reset rewrites the
        // whole run from 51 to 70: module digit 1 at 51, then ratios from 53 as three digits each
        // (252, 152, 100, and so on).
        Memory.VehicleID = World.With(Memory.VehicleID, 53, "999");
        World.Frames();
        World.Press("Reset");
        Assert.Equal("13252152100100100100", Digits(51, 20));

        Memory.PartIndex = 6;
        Memory.GoldCash = 4;
        World.Frames();
        Assert.True(World.Shows("3 Speed Module"));
        World.Press("Purchase");
        // The 3 Speed Module at entry 6 costs all 4 gold and sets digit 51 to 6. It also writes
        // rpm pairs from 74: 40, 36, 90, 80.
        Assert.Equal("63252152100100100100", Digits(51, 20));
        Assert.Equal("40369080", Digits(74, 8));

        World.Press("Remove");
        Assert.Equal(5, Memory.PartIndex);
        Assert.Equal("53252152100100100100", Digits(51, 20));
        World.Press("RightArrow", 1);
        World.Press("Install");
        Assert.Equal("63252152100100100100", Digits(51, 20));
        Assert.Equal(0, Memory.GoldCash);
    }

    [Fact]
    public void A_dropped_rpm_module_is_written_at_its_slot_capped_at_80_while_the_transmission_allows()
    {
        World.Garage("ChassisTrans");
        var drops = World.Find("Garage").GetComponent<DragDropSystem>();
        Memory.PartIndex = 2;
        drops.Drop(5200, 1);
        Assert.Equal("00", Digits(74, 2));

        Memory.VehicleID = World.With(Memory.VehicleID, 51, "4");
        drops.Drop(5200, 1);
        drops.Drop(8500, 0);
        drops.Drop(9000, 2);
        drops.Drop(4449, 3);
        // Slots do not follow index order: slot 1 is stored at 74, slot 0 at 76, slot 3 at 78 and
        // slot 2 at 80. Each holds rpm over 100 in two digits with the remainder dropped (4449
        // gives 44); 8500 in slot 0 is stored as 80.
        Assert.Equal("52", Digits(74, 2));
        Assert.Equal("80", Digits(76, 2));
        Assert.Equal("44", Digits(78, 2));
        Assert.Equal("90", Digits(80, 2));
    }

    [Fact]
    public void A_dropped_gear_ratio_opens_the_higher_slots_by_the_transmission_digit()
    {
        World.Garage("ChassisTrans");
        var drops = World.Find("Garage").GetComponent<DragDropSystem>();
        Memory.PartIndex = 1;
        Memory.VehicleID = World.With(Memory.VehicleID, 51, "60");
        // Ratio slot k is three digits at 53 + 3k, holding the ratio times 100 (3.52 gives 352).
        // With transmission digit 6, slot 3 is refused and keeps 100.
        drops.Drop(3.52f, 0);
        drops.Drop(2.1f, 1);
        drops.Drop(1.5f, 2);
        drops.Drop(1.2f, 3);
        Assert.Equal("352210150100", Digits(53, 12));

        Memory.VehicleID = World.With(Memory.VehicleID, 51, "9");
        // With digit 9, slots 3 to 5 open: 1.2, 1.1 and 0.9 land at 62, 65 and 68 as 120, 110 and
        // 090.
        drops.Drop(1.2f, 3);
        drops.Drop(1.1f, 4);
        drops.Drop(0.9f, 5);
        Assert.Equal("120110090", Digits(62, 9));
    }
}
