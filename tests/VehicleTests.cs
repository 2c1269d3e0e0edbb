/*
 * Tests of Vehicle in the garage scene: exhaust flames swapped by throttle, dyno figures and
 * engine sounds chosen from the vehicle ID, horsepower written to Memory on the engine screen, and
 * removal of the parts a car holds. Each test builds with Garage, changes input or the vehicle ID,
 * runs frames, then checks LeftCar's children and Vehicle fields. Rebuild goes through
 * ChassisMenu.VehicleID, and Vehicle.RebuildCar is expected to be cleared after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static World;

public class VehicleTests
{
    /// <summary>
    /// Looked up again on each use, so it follows a car that has been rebuilt.
    /// </summary>
    private static Vehicle LeftCar => Find("LeftCar").GetComponent<Vehicle>();

    /// <summary>
    /// The string names the prefab the flame was copied from, which is how the tests tell on, off
    /// and blue flames apart.
    /// </summary>
    private static string Flame(string name) => Find("LeftCar").transform.Find(name).gameObject.ToString();

    /// <summary>
    /// Counts only direct children with exactly this name, to catch a swap that leaves a duplicate
    /// behind.
    /// </summary>
    private static int Count(string name) => Find("LeftCar").transform.Cast<Transform>().Count(child => child.gameObject.name == name);

    /// <summary>Rebuilds the cars from a new preview, as ChassisMenu does.</summary>
    private static void Rebuild(string id)
    {
        // The new ID takes effect only once a frame runs.
        ChassisMenu.VehicleID = id;
        Frames();
    }

    [Fact]
    public void Throttle_swaps_four_flames_a_side_once_per_change()
    {
        Garage();
        foreach (var name in new[] { "FireL1", "FireL2", "FireL3", "FireL4", "FireR1", "FireR2", "FireR3", "FireR4" })
        {
            Assert.Equal(name + " (a copy of ExhaustFlameOff)", Flame(name));
        }
        Input.PressKey("UpArrow");
        Frames(2);
        var flame = Find("LeftCar").transform.Find("FireR4");
        Assert.Equal("FireR4 (a copy of ExhaustFlameOn)", flame.gameObject.ToString());
        Frames();
        // While the throttle is unchanged the flame is not replaced again, and no second copy
        // appears.
        Assert.Same(flame, Find("LeftCar").transform.Find("FireR4"));
        Assert.Equal(1, Count("FireL1"));

        // With FireBall set, releasing the throttle still lights the flames.
        LeftCar.FireBall = true;
        Input.ReleaseKey("UpArrow");
        Frames(2);
        Assert.Equal("FireL1 (a copy of ExhaustFlameOn)", Flame("FireL1"));
    }

    [Fact]
    public void Layouts_3_and_4_light_two_flames_a_side_blue_with_nitrous()
    {
        Garage();
        // This layout lights only two flames a side, blue, so FireL3 stays off.
        Rebuild(With(With(Car, 92, "3"), 95, "2"));
        Input.PressKey("UpArrow");
        Frames(2);
        Assert.Equal("FireL2 (a copy of ExhaustFlameBlueOn)", Flame("FireL2"));
        Assert.Equal("FireR1 (a copy of ExhaustFlameBlueOn)", Flame("FireR1"));
        Assert.Equal("FireL3 (a copy of ExhaustFlameOff)", Flame("FireL3"));

        Input.ReleaseKey("UpArrow");
        Frames(2);
        Assert.Equal("FireL1 (a copy of ExhaustFlameBlueOff)", Flame("FireL1"));
        // After release no child is left in an "On" state.
        Assert.DoesNotContain(Find("LeftCar").transform.Cast<Transform>(), child => child.gameObject.ToString().EndsWith("On)"));

        Rebuild(With(With(Car, 92, "4"), 95, "0"));
        Input.PressKey("UpArrow");
        Frames(2);
        Assert.Equal("FireR2 (a copy of ExhaustFlameOn)", Flame("FireR2"));
        // Swapped flames keep their plain names, so no "(Clone)" child is left.
        Assert.Equal(0, Count("FireR1(Clone)"));
    }

    [Fact]
    public void Dyno_rates_the_car_at_start_and_again_when_the_menu_raises_a_rebuild()
    {
        Garage();
        // Stock figures and sounds; the stock car has no boost sound clip.
        Assert.Equal((330, 390, 5200), (LeftCar.hpnew, LeftCar.tqnew, LeftCar.rpmnew));
        Assert.Equal("StockEngine", LeftCar.Idle_Sound.clip.name);
        Assert.Equal("EngineNA", LeftCar.Engine_Sound.clip.name);
        Assert.Null(LeftCar.EngineBoost_Sound.clip);

        Rebuild(With(With(With(Car, 92, "0"), 84, "3"), 95, "4"));
        Assert.Equal((1540, 1470, 6300), (LeftCar.hpnew, LeftCar.tqnew, LeftCar.rpmnew));
        Assert.Equal("Garage-Turbo1", LeftCar.Idle_Sound.clip.name);
        Assert.Equal("EngineBlower", LeftCar.Engine_Sound.clip.name);
        Assert.Equal("Blower", LeftCar.EngineBoost_Sound.clip.name);
        // The rebuild flag is cleared once the rebuild has been handled.
        Assert.False(Vehicle.RebuildCar);
    }

    [Fact]
    public void Dyno_rounds_the_power_adder_scaling_and_picks_sounds_by_adder_and_power()
    {
        Garage();
        Rebuild(With(With(Car, 92, "0"), 95, "1"));
        Assert.Equal((390, 580, 5500), (LeftCar.hpnew, LeftCar.tqnew, LeftCar.rpmnew));
        Assert.Equal("StockEngine", LeftCar.Idle_Sound.clip.name);

        Rebuild(With(Car, 95, "5"));
        Assert.Equal("EngineTurbo", LeftCar.Engine_Sound.clip.name);
        Assert.Equal("Turbo", LeftCar.EngineBoost_Sound.clip.name);

        // At 1220 hp without a power adder, the idle sound moves to Idle1 while the engine sound
        // stays naturally aspirated.
        Rebuild(With(With(With(With(Car, 84, "3"), 85, "3"), 89, "3"), 91, "4"));
        Assert.Equal(1220, LeftCar.hpnew);
        Assert.Equal("Idle1", LeftCar.Idle_Sound.clip.name);
        Assert.Equal("EngineNA", LeftCar.Engine_Sound.clip.name);

        Rebuild(With(With(Car, 87, "3"), 88, "3"));
        // These upgrades lower power and torque below stock while raising the rpm.
        Assert.Equal((290, 350, 5900), (LeftCar.hpnew, LeftCar.tqnew, LeftCar.rpmnew));
    }

    [Fact]
    public void The_engine_screen_puts_the_new_cars_horsepower_in_memory()
    {
        // Opening the engine screen writes the car's horsepower into Memory.
        Garage("EngineUpgrade");
        Assert.Equal(330, Memory.Horsepower);

        Memory.VehicleID = With(With(With(Car, 92, "0"), 84, "3"), 95, "4");
        Frames();
        Assert.Equal(1540, Memory.Horsepower);

        Memory.GameScreen = "Main";
        Memory.VehicleID = Car;
        Frames();
        // Away from the engine screen, a vehicle change leaves Memory.Horsepower as it was.
        Assert.Equal(1540, Memory.Horsepower);
    }

    [Fact]
    public void A_destroyed_car_takes_the_parts_it_holds_with_it()
    {
        Garage();
        // Gathers every public GameObject field of Vehicle by reflection before the car is
        // destroyed.
        var held = typeof(Vehicle).GetFields().Where(field => field.FieldType == typeof(GameObject)).Select(field => (GameObject)field.GetValue(LeftCar)).ToList();
        // The hood has no parent, so it can only leave with the car because Vehicle removes it.
        Assert.Null(LeftCar.Hood.transform.parent);
        var body = Find("LeftCar").transform.Find("Body").gameObject;
        var rightHood = Find("RightCar").GetComponent<Vehicle>().Hood;
        Object.Destroy(Find("LeftCar"));
        Assert.All(held, part => Assert.DoesNotContain(part, Loop.Objects));
        Assert.DoesNotContain(body, Loop.Objects);
        // The other car's parts stay alive.
        Assert.Contains(rightHood, Loop.Objects);
    }
}
