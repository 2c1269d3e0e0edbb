/*
 * Checks that a paint string in Memory.PaintID becomes shaders, colours, decal textures and decal
 * offsets and scales on each car part's material, read back through the part's Renderer. Each test
 * builds a scene with Garage, often setting Memory in its setup delegate, then inspects LeftCar
 * and RightCar. Later tests edit PaintCar's static fields or raise RepaintCar and run Frames,
 * checking that the edit is written back into the paint string and repainted. The race test sends
 * the same painting through Memory's lane, class and battle values.
 */
using UnityEngine;
using Xunit;
using static World;

public class PaintCarTests
{
    /// <summary>
    /// Goes from car to named child to Renderer material; a missing car or part ends in an
    /// exception, so the test fails there rather than asserting on nothing.
    /// </summary>
    private static Material Material(string car, string part) => Find(car).transform.Find(part).gameObject.GetComponent<Renderer>().material;

    [Fact]
    public void The_paint_string_colours_and_decorates_the_tagged_parts()
    {
        // Because the paint string is set in the setup delegate, the cars are first painted from
        // it; the place argument carries the decal placing that the offset and scale asserts below
        // check.
        Garage(setup: () => Memory.PaintID = PaintOf("080001000100", place: "1500250080" + "0400"));
        var body = Material("LeftCar", "Body");
        Assert.Equal("Reflective/DiffuseMask", body.shader.name);
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), body.GetColor("_BodyColor"));
        Assert.Equal("Lettering05", body.GetTexture("_Lettering1").name);
        Assert.Equal(new Color(0, 0, 0), body.GetColor("_ReflectColor"));
        // Offsets and scales are compared to three decimal places, since they come out as floats.
        Assert.Equal(0.25f, body.GetTextureOffset("_Lettering1").x, 3);
        Assert.Equal(-0.6f, body.GetTextureOffset("_Lettering1").y, 3);
        Assert.Equal(1.5f, body.GetTextureScale("_Lettering2").x, 3);
        Assert.Equal(0.8f, body.GetTextureScale("_Lettering2").y, 3);

        // The trim's second decal colour matches the body colour, while its reflection colour
        // below differs from the body's black.
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), Material("LeftCar", "Trim").GetColor("_Lettering2Color"));
        Assert.Equal(new Color(0.1f, 0.1f, 0.1f), Material("LeftCar", "Trim").GetColor("_ReflectColor"));
        // One decal reaches several tagged parts, in different slots, and on both cars.
        Assert.Equal("Lettering05", Material("LeftCar", "Scoop").GetTexture("_Lettering2").name);
        Assert.Equal("Lettering05", Material("RightCar", "Wing").GetTexture("_Lettering1").name);
    }

    [Fact]
    public void Vehicle_type_decides_reflection_trim_and_whether_rust_stays()
    {
        // With the default vehicle ID, the rust decal code "99" stays as Rust01 on body and scoop.
        Garage(setup: () => Memory.PaintID = PaintOf("050005000500", "99"));
        Assert.Equal("Rust01", Material("LeftCar", "Body").GetTexture("_Lettering1").name);
        Assert.Equal("Rust01", Material("LeftCar", "Scoop").GetTexture("_Lettering1").name);

        Garage(setup: () =>
        {
            // With this vehicle ID the rust decal is dropped to Lettering0, and wing reflection
            // and trim colour turn grey.
            Memory.VehicleID = With(Car, 35, "1");
            Memory.PaintID = PaintOf("050005000500", "99", "3");
        });
        Assert.Equal("Lettering0", Material("LeftCar", "Body").GetTexture("_Lettering1").name);
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), Material("LeftCar", "Wing").GetColor("_ReflectColor"));
        Assert.Equal(new Color(0.1f, 0.1f, 0.1f), Material("LeftCar", "Trim").GetColor("_Lettering2Color"));

        // Overwriting the two characters at index 40 with "37" selects the door shader and leaves
        // the scoop's second decal slot empty.
        Garage(setup: () => Memory.PaintID = PaintOf("050005000500", "05", "2").Remove(40, 2).Insert(40, "37"));
        Assert.Equal("Reflective/shaderDoor", Material("LeftCar", "Body").shader.name);
        Assert.Null(Material("LeftCar", "Scoop").GetTexture("_Lettering2"));

        // Vehicle value "2" gives a lighter trim grey than value "1" did above.
        Garage(setup: () => Memory.VehicleID = With(Car, 35, "2"));
        Assert.Equal(new Color(0.35f, 0.35f, 0.35f), Material("LeftCar", "Trim").GetColor("_Lettering2Color"));
    }

    [Fact]
    public void A_garage_edit_is_saved_into_the_paint_string_and_painted()
    {
        Garage();
        PaintCar.ColorRed = 0.5f;
        PaintCar.Lettering1 = 12;
        PaintCar.Lettering1PositionX = 37;
        // PaintCar's fields are only read back once frames run.
        Frames();
        // Worked example: ColorRed 0.5 is saved as the four digits "0500" at the start of the
        // string.
        Assert.StartsWith("0500", Memory.PaintID);
        // The first decal is two digits at index 12, and its X position four digits at index 29,
        // so 37 becomes "0037"; the length stays 181.
        Assert.Equal("12", Memory.PaintID.Substring(12, 2));
        Assert.Equal("0037", Memory.PaintID.Substring(29, 4));
        Assert.Equal(181, Memory.PaintID.Length);
        Assert.Equal(0.5f, Material("LeftCar", "Body").GetColor("_BodyColor").r);
        Assert.Equal("Lettering12", Material("LeftCar", "Body").GetTexture("_Lettering1").name);
        PaintCar.Lettering1 = 0;
        Frames();
        // Decal 0 names its texture with two digits, "Lettering00".
        Assert.Equal("Lettering00", Material("LeftCar", "Body").GetTexture("_Lettering1").name);

        Memory.PaintID = PaintOf("020002000200");
        // RepaintCar asks for a repaint from the current Memory.PaintID and is cleared once done.
        PaintCar.RepaintCar = true;
        Frames();
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f), Material("LeftCar", "Body").GetColor("_BodyColor"));
        Assert.False(PaintCar.RepaintCar);
    }

    [Fact]
    public void Rust_edited_onto_a_car_that_cannot_rust_clears_every_decal_and_unsaved_placing()
    {
        Garage(setup: () => Memory.VehicleID = With(Car, 35, "1"));
        PaintCar.Lettering1 = 99;
        PaintCar.Wing2ScaleX = 3;
        Frames();
        // The expected string is the default colours with decals "00" and one placement run
        // changed by Replace, so neither the rust code nor the wing scale edit survives.
        Assert.Equal(PaintOf("080001000100", "00").Replace("05100010001000", "00100010001000"), Memory.PaintID);
    }

    [Fact]
    public void Race_levels_paint_each_car_by_lane_series_and_battle()
    {
        string backup3 = PaintOf("030003000300"), backup4 = PaintOf("040004000400"), rival = PaintOf("090009000900");
        // Sets up a track level; backup cars and rival share the vehicle ID Car but get different
        // paint strings, so each car's body colour shows whose paint it took.
        void Race(string subScreen, int carClass, string lane = "Left", string battle = "")
        {
            Garage(setup: () =>
            {
                Application.loadedLevelName = "_Track";
                Memory.Lane = lane;
                Memory.GameSubScreen = subScreen;
                Memory.Class = carClass;
                Memory.BattleSetup = battle;
                Memory.VehicleIDBackupCar3 = Memory.VehicleIDBackupCar4 = Memory.CompetitorVehicleID = Car;
                Memory.PlateIDBackupCar3 = backup3;
                Memory.PlateIDBackupCar4 = backup4;
                Memory.CompetitorPaintID = rival;
            });
        }
        Color Body(string car) => Material(car, "Body").GetColor("_BodyColor");

        // In class 1 the left car takes backup car 4's paint and the right car the rival's.
        Race("x275 Race", 1);
        Assert.Equal(new Color(0.4f, 0.4f, 0.4f), Body("LeftCar"));
        Assert.Equal(new Color(0.9f, 0.9f, 0.9f), Body("RightCar"));

        Race("x275 Race", 3);
        // In class 3 the left car keeps the player's own paint.
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), Body("LeftCar"));

        // In a battle set to "3" from the right lane, backup car 3's paint goes on the right car
        // and the rival's on the left.
        Race("Battle", 1, "Right", "3");
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), Body("RightCar"));
        Assert.Equal(new Color(0.9f, 0.9f, 0.9f), Body("LeftCar"));

        // A forced repaint reaches every car: the rival's new paint shows, and the player's stays.
        Race("x275 Race", 3);
        Memory.CompetitorPaintID = backup3;
        PaintCar.RepaintCar = true;
        World.Frames();
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), Body("RightCar"));
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), Body("LeftCar"));
        Assert.False(PaintCar.RepaintCar);
    }
}
