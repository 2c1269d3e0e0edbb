/*
 * Checks how DriverInput turns keys and touches into the static Vehicle flags: keyboard by
 * default, and touches once Application.platform is Android. Each World.Touch counts for the next
 * World.Frames, and a frame with no input clears the pedals.
 */
using UnityEngine;
using Xunit;
using static World;

public class DriverInputTests
{
    private static void Phone() => Garage(setup: () => Application.platform = RuntimePlatform.Android);

    [Fact]
    public void Keyboard_drives_the_car()
    {
        Garage();
        Vehicle.ShowTransBrake = true;
        Vehicle.ShowLineLock = true;
        Vehicle.ShowChute = true;
        foreach (var key in new[] { "UpArrow", "space", "DownArrow", "p" })
        {
            Input.PressKey(key);
        }
        Frames();
        Assert.True(Vehicle.Throttle && Vehicle.Brake && Vehicle.TransBrake && Vehicle.Reverse && Vehicle.Purge);
        Assert.True(DriverInput.DestroyBio);

        // z, x, q and w were never pressed, yet releasing them sets shift up (on CarCamera too),
        // shift down, line lock and chute.
        foreach (var key in new[] { "UpArrow", "space", "DownArrow", "p", "z", "x", "q", "w" })
        {
            Input.ReleaseKey(key);
        }
        Frames();
        Assert.False(Vehicle.Throttle || Vehicle.Brake || Vehicle.TransBrake || Vehicle.Reverse || Vehicle.Purge);
        Assert.True(Vehicle.ShiftUp && CarCamera.ShiftUp && Vehicle.ShiftDown && Vehicle.LineLock && Vehicle.DeployChute);

        // The t key drives the trans brake as a held key: on while down, off after release.
        Input.PressKey("t");
        Frames();
        Assert.True(Vehicle.TransBrake);
        Input.ReleaseKey("t");
        Frames();
        Assert.False(Vehicle.TransBrake);
    }

    [Fact]
    public void A_locked_car_is_held_braked_in_gear_0_and_a_replay_is_left_alone()
    {
        Garage();
        Memory.LockedCar = true;
        Vehicle.Gear = 3;
        Input.PressKey("UpArrow");
        Frames();
        Assert.True(Vehicle.Brake);
        Assert.Equal(0, Vehicle.Gear);
        Assert.False(Vehicle.Throttle);

        Memory.LockedCar = false;
        // During a replay neither pedal is set, even with UpArrow still down. Brake is cleared by
        // hand first, because the locked frame left it on.
        Memory.Replay = true;
        Vehicle.Brake = false;
        Frames();
        Assert.False(Vehicle.Throttle || Vehicle.Brake);

        Memory.Replay = false;
        Input.ReleaseKey("UpArrow");
        Memory.GameSubScreen = "License";
        Frames();
        Assert.True(DriverInput.DestroyBio);
    }

    [Fact]
    public void One_finger_drives_one_control_at_a_time_and_no_finger_clears_them()
    {
        Phone();
        // The touch x position picks the zone: 1700 is throttle, 200 brake, 900 purge and 500 the
        // shift zone, all at height 100.
        Touch(1700, 100, TouchPhase.Stationary);
        Frames();
        Assert.True(Vehicle.Throttle);

        Touch(200, 100, TouchPhase.Stationary);
        Frames();
        Assert.True(Vehicle.Brake);
        Assert.False(Vehicle.Throttle);

        Touch(900, 100, TouchPhase.Stationary);
        Frames();
        Assert.True(Vehicle.Purge);
        Assert.False(Vehicle.Brake);

        Touch(500, 100, TouchPhase.Began);
        Frames();
        Assert.True(Vehicle.ShiftUp);
        // ShiftDirection 2 turns the same Began tap into a downshift.
        DriverInput.ShiftDirection = 2;
        Touch(500, 100, TouchPhase.Began);
        Frames();
        Assert.True(Vehicle.ShiftDown);

        Touch(500, 100, TouchPhase.Stationary);
        Frames();
        Assert.True(DriverInput.ShiftIcon);
        Assert.True(Vehicle.Purge);

        Frames();
        Assert.False(Vehicle.Throttle || Vehicle.Brake || Vehicle.Purge);
    }

    [Fact]
    public void Two_fingers_hold_throttle_and_brake_together_and_shift_when_lifted()
    {
        Phone();
        Touch(1700, 100, TouchPhase.Stationary);
        Touch(200, 100, TouchPhase.Stationary);
        Frames();
        Assert.True(Vehicle.Throttle && Vehicle.Brake);
        Assert.True(DriverInput.DestroyBio);

        Touch(1700, 100, TouchPhase.Stationary);
        Touch(500, 100, TouchPhase.Stationary);
        Frames();
        Assert.True(DriverInput.ShiftIcon);
        Assert.False(Vehicle.ShiftUp);

        // The shift happens when the shift finger ends. Brake is off because no finger is on its
        // zone any more.
        Touch(1700, 100, TouchPhase.Stationary);
        Touch(500, 100, TouchPhase.Ended);
        Frames();
        Assert.True(Vehicle.ShiftUp);
        Assert.False(Vehicle.Brake);
    }

    [Fact]
    public void Line_lock_trans_brake_tyre_pressure_and_chute_follow_their_zones()
    {
        Phone();
        Vehicle.ShowLineLock = true;
        Vehicle.ShowTransBrake = true;
        Vehicle.ShowTirePressure = true;
        Vehicle.ShowChute = true;

        // With the extra argument 2, the brake-zone tap sets both line lock and trans brake; a
        // plain tap there clears line lock again.
        Touch(200, 100, TouchPhase.Began, 2);
        Frames();
        Assert.True(Vehicle.LineLock && Vehicle.TransBrake);
        Touch(200, 100, TouchPhase.Began);
        Frames();
        Assert.False(Vehicle.LineLock);

        // With speed 3 and gear 2, holding x 100 lowers tyre pressure, brakes, drops the trans
        // brake and sets the gear to 0. x 300 is the pressure-up zone.
        Vehicle.VehicleSpeed = 3;
        Vehicle.Gear = 2;
        Touch(100, 500, TouchPhase.Stationary);
        Frames();
        Assert.True(Vehicle.ShowTirePressureDown && Vehicle.Brake);
        Assert.False(Vehicle.TransBrake);
        Assert.Equal(0, Vehicle.Gear);
        Touch(300, 500, TouchPhase.Stationary);
        Frames();
        Assert.True(Vehicle.ShowTirePressureUp);
        Assert.False(Vehicle.ShowTirePressureDown);

        // The chute fires when the finger lifts, not while it moves.
        Touch(1000, 1000, TouchPhase.Moved);
        Frames();
        Assert.False(Vehicle.DeployChute);
        Touch(1000, 1000, TouchPhase.Ended);
        Frames();
        Assert.True(Vehicle.DeployChute);
    }
}
