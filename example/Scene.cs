/*
 * Creates the objects a level needs when Program first needs the scene. A Garage object holds the
 * menu components. Car builds two cars at x = -1 and 1, each with child parts and loose parts.
 * Backup objects, a Stage tagged Stage with a Collider, and the flashing, traffic and siren lights
 * follow. Components are added with AddComponent and wired by assigning fields directly, so each
 * light, flare or sound field gets its own component on the same object.
 */
using UnityEngine;

/// <summary>
/// The scene a level holds: the garage's menus, two cars, the backup sensors and stage, and the
/// track lights.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        var garage = new GameObject("Garage");
        garage.AddComponent<ChassisMenu>();
        garage.AddComponent<DragDropSystem>();
        garage.AddComponent<EngineMenu>();
        garage.AddComponent<GoldMenu>();
        garage.AddComponent<Header>();
        garage.AddComponent<MainMenu>();

        // Only the left car gets DriverInput and a Rigidbody; the right car has neither.
        var left = Car("LeftCar", -1);
        left.AddComponent<DriverInput>();
        left.AddComponent<Rigidbody>();
        Car("RightCar", 1);

        new GameObject("BackUpLeft").AddComponent<BackUpLeft>();
        new GameObject("BackUpRight").AddComponent<BackUpRight>();
        // The Collider lets Stage be named as the other object of a trigger command.
        var stage = new GameObject("Stage") { tag = "Stage" };
        stage.AddComponent<Collider>();

        var flashing = new GameObject("FlashingLight");
        // The LensFlare sits on the same object and is stored in the flare field.
        flashing.AddComponent<FlashingLights>().flare = flashing.AddComponent<LensFlare>();

        var traffic = new GameObject("TrafficLight");
        // Each AddComponent call adds a separate component, so the three flares and the three
        // lights are distinct objects on one GameObject.
        var tree = traffic.AddComponent<RedLight1>();
        tree.RedFlareA = traffic.AddComponent<LensFlare>();
        tree.YellowFlareA = traffic.AddComponent<LensFlare>();
        tree.GreenFlareA = traffic.AddComponent<LensFlare>();
        tree.RedLightA = traffic.AddComponent<Light>();
        tree.YellowLightA = traffic.AddComponent<Light>();
        tree.GreenLightA = traffic.AddComponent<Light>();

        var siren = new GameObject("Siren");
        var sirens = siren.AddComponent<Sirens>();
        sirens.Red1 = siren.AddComponent<Light>();
        sirens.Red2 = siren.AddComponent<Light>();
        sirens.Blue1 = siren.AddComponent<Light>();
        sirens.Blue2 = siren.AddComponent<Light>();
        sirens.Blue3 = siren.AddComponent<Light>();
        sirens.Blue4 = siren.AddComponent<Light>();
    }

    /// <summary>A car as its prefab gives it: painted parts, engine sounds, flame mounts and parts.</summary>
    private static GameObject Car(string name, float x)
    {
        // x sets the car's place; every part then copies the car's position.
        var car = new GameObject(name);
        car.transform.position = new Vector3(x, 0, 0);
        var vehicle = car.AddComponent<Vehicle>();
        car.AddComponent<PaintCar>();
        vehicle.Idle_Sound = car.AddComponent<AudioSource>();
        vehicle.Engine_Sound = car.AddComponent<AudioSource>();
        vehicle.EngineBoost_Sound = car.AddComponent<AudioSource>();

        // Body and Trim are tagged Paint and Murdered. No Vehicle field points to them, so they
        // are reached only as children of the car.
        Part(car, "Body", "Paint").AddComponent<Renderer>();
        Part(car, "Trim", "Murdered").AddComponent<Renderer>();
        vehicle.Scoop = Part(car, "Scoop", "Scoop");
        vehicle.Scoop.AddComponent<Renderer>();
        vehicle.Wing = Part(car, "Wing", "Wing");
        vehicle.Wing.AddComponent<Renderer>();

        vehicle.FireL1Location = Part(car, "FireL1Location");
        vehicle.FireL2Location = Part(car, "FireL2Location");
        vehicle.FireL3Location = Part(car, "FireL3Location");
        vehicle.FireL4Location = Part(car, "FireL4Location");
        vehicle.FireR1Location = Part(car, "FireR1Location");
        vehicle.FireR2Location = Part(car, "FireR2Location");
        vehicle.FireR3Location = Part(car, "FireR3Location");
        vehicle.FireR4Location = Part(car, "FireR4Location");

        // The parts the car holds are loose objects beside it, which Vehicle.OnDestroy takes with
        // the car; only Scoop and Wing are its children, as PaintCar paints them there.
        vehicle.wheelfrontL = Loose(car, "wheelfrontL");
        vehicle.wheelfrontR = Loose(car, "wheelfrontR");
        vehicle.wheelrearL = Loose(car, "wheelrearL");
        vehicle.wheelrearR = Loose(car, "wheelrearR");
        vehicle.tirerearL = Loose(car, "tirerearL");
        vehicle.tirerearR = Loose(car, "tirerearR");
        vehicle.Hood = Loose(car, "Hood");
        vehicle.BoostMesh = Loose(car, "BoostMesh");
        vehicle.Wheelie = Loose(car, "Wheelie");
        vehicle.Engine = Loose(car, "Engine");
        vehicle.Headers = Loose(car, "Headers");
        vehicle.Cage = Loose(car, "Cage");
        vehicle.Chute = Loose(car, "Chute");
        vehicle.LicensePlate = Loose(car, "LicensePlate");
        vehicle.Driver = Loose(car, "Driver");
        vehicle.Dashboard = Loose(car, "Dashboard");
        return car;
    }

    /// <summary>A part the car holds but not as its child: "CAR-NAME", at the car's position.</summary>
    private static GameObject Loose(GameObject car, string name)
    {
        // Prefixed with the car's name, so the two cars' loose parts have distinct root names,
        // e.g. 'RightCar-Hood'.
        var part = new GameObject(car.name + "-" + name);
        part.transform.position = car.transform.position;
        return part;
    }

    /// <summary>
    /// Parts are children of the car and named without a car prefix, so Program.Find needs
    /// 'LeftCar/Body'; the tag defaults to Untagged.
    /// </summary>
    private static GameObject Part(GameObject car, string name, string tag = "Untagged")
    {
        var part = new GameObject(name) { tag = tag };
        part.transform.position = car.transform.position;
        part.transform.parent = car.transform;
        return part;
    }
}
