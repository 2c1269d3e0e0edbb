using UnityEngine;
using Xunit;

public class DriverInputTests
{
    private static void Car()
    {
        World.Reset();
        var car = new GameObject("LeftCar");
        car.AddComponent<Rigidbody>();
        car.AddComponent<DriverInput>();
    }

    [Fact]
    public void Keyboard_drives_the_car()
    {
        Car();
        Vehicle.ShowTransBrake = true;
        Vehicle.ShowLineLock = true;
        Vehicle.ShowChute = true;
        foreach (var key in new[] { "UpArrow", "space", "DownArrow", "p" })
        {
            Input.PressKey(key);
        }
        Loop.Frame(0.02f);
        Assert.True(Vehicle.Throttle && Vehicle.Brake && Vehicle.TransBrake && Vehicle.Reverse && Vehicle.Purge);
        Assert.True(DriverInput.DestroyBio);

        foreach (var key in new[] { "UpArrow", "space", "DownArrow", "p", "z", "x", "q", "w" })
        {
            Input.ReleaseKey(key);
        }
        Loop.Frame(0.02f);
        Assert.False(Vehicle.Throttle || Vehicle.Brake || Vehicle.TransBrake || Vehicle.Reverse || Vehicle.Purge);
        Assert.True(Vehicle.ShiftUp && CarCamera.ShiftUp && Vehicle.ShiftDown && Vehicle.LineLock && Vehicle.DeployChute);

        Input.PressKey("t");
        Loop.Frame(0.02f);
        Assert.True(Vehicle.TransBrake);
        Input.ReleaseKey("t");
        Loop.Frame(0.02f);
        Assert.False(Vehicle.TransBrake);
    }
}
