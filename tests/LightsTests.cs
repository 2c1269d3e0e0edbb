/*
 * Checks the timed lights in the garage scene by stepping the clock with World.Frames and reading
 * LensFlare brightness and Light enabled flags. It checks the back-up sensors by sending trigger
 * messages.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static World;

public class LightsTests
{
    private static float[] Flares(string name) => Find(name).GetComponents<LensFlare>().Select(flare => flare.brightness).ToArray();

    private static bool[] Lights(string name) => Find(name).GetComponents<Light>().Select(light => light.enabled).ToArray();

    [Fact]
    public void The_flare_is_off_for_a_second_then_on_for_a_second()
    {
        Garage();
        // The flare is off at 0.5 s, on at 1.1 s, and off again at 2.5 s after a further 0.9 and
        // 0.5 s.
        Frames(1, 0.5f);
        Assert.Equal(new[] { 0f }, Flares("FlashingLight"));
        Frames(1, 0.6f);
        Assert.Equal(new[] { 1f }, Flares("FlashingLight"));
        Frames(1, 0.9f);
        Frames(1, 0.5f);
        Assert.Equal(new[] { 0f }, Flares("FlashingLight"));
    }

    [Fact]
    public void The_tree_shows_red_green_then_yellow_over_20_seconds_with_its_lights_off()
    {
        Garage();
        // The tree's Light components stay disabled. Only the three flares change: the first at 4
        // and 6 s, the third at 9 s, the second at 18 s, and back to the first at 21.5 s.
        Assert.Equal(new[] { false, false, false }, Lights("TrafficLight"));
        Frames(1, 4);
        Assert.Equal(new[] { 1f, 0f, 0f }, Flares("TrafficLight"));
        Frames(1, 2);
        Assert.Equal(new[] { 1f, 0f, 0f }, Flares("TrafficLight"));
        Frames(1, 3);
        Assert.Equal(new[] { 0f, 0f, 1f }, Flares("TrafficLight"));
        Frames(1, 9);
        Assert.Equal(new[] { 0f, 1f, 0f }, Flares("TrafficLight"));
        Frames(1, 2.5f);
        Frames(1, 1);
        Assert.Equal(new[] { 1f, 0f, 0f }, Flares("TrafficLight"));
    }

    [Fact]
    public void The_siren_runs_four_phases_each_second()
    {
        Garage();
        Frames(1, 0.1f);
        // The six lights go on in pairs: 0 and 1 at 0.1 s, 2 and 5 at 0.3 s, 3 and 4 at 0.5 s,
        // none at 0.75 s, and 0 and 1 again at 1.1 s.
        Assert.Equal(new[] { true, true, false, false, false, false }, Lights("Siren"));
        Frames(1, 0.2f);
        Assert.Equal(new[] { false, false, true, false, false, true }, Lights("Siren"));
        Frames(1, 0.2f);
        Assert.Equal(new[] { false, false, false, true, true, false }, Lights("Siren"));
        Frames(1, 0.25f);
        Assert.Equal(new[] { false, false, false, false, false, false }, Lights("Siren"));
        Frames(1, 0.25f);
        Frames(1, 0.1f);
        Assert.Equal(new[] { true, true, false, false, false, false }, Lights("Siren"));
    }

    [Fact]
    public void A_backup_sensor_is_raised_while_the_stage_stays_in_it()
    {
        Garage();
        var stage = Find("Stage").GetComponent<Collider>();
        var other = new GameObject("Cone").AddComponent<Collider>();
        Find("BackUpLeft").SendMessage("OnTriggerStay", stage);
        Find("BackUpRight").SendMessage("OnTriggerStay", stage);
        Assert.True(BackUpLeft.BackUpL && BackUpRight.BackUpR);
        // An exit by any collider other than the stage leaves the flag raised.
        Find("BackUpLeft").SendMessage("OnTriggerExit", other);
        Assert.True(BackUpLeft.BackUpL);
        Find("BackUpLeft").SendMessage("OnTriggerExit", stage);
        Find("BackUpRight").SendMessage("OnTriggerExit", stage);
        Assert.False(BackUpLeft.BackUpL || BackUpRight.BackUpR);
    }
}
