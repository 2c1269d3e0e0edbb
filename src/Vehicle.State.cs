/*
 * Holds each car's engine figures, sounds and scene parts, plus static control flags and readouts
 * that every car shares. Start builds the car once from Memory.VehicleID by calling Dyno; Update
 * rebuilds it from ChassisMenu.VehicleID whenever RebuildCar is raised, then calls ExhaustFlames
 * every frame. An ID starting "00" means no car, so both calls are skipped for it.
 */
using UnityEngine;

public partial class Vehicle : Photon.MonoBehaviour
{
    /// <summary>
    /// The driver's controls, written by DriverInput and shared by every car.
    /// </summary>
    public static bool Throttle;
    public static bool Brake;
    public static bool Reverse;
    public static bool TransBrake;
    public static bool ShowTransBrake;
    public static bool Purge;
    public static bool ShiftUp;
    public static bool ShiftDown;
    public static bool LineLock;
    public static bool ShowLineLock;
    public static bool ShowChute;
    public static bool DeployChute;
    public static bool ShowTirePressure;
    public static bool ShowTirePressureUp;
    public static bool ShowTirePressureDown;
    public static int Gear;
    public static float VehicleSpeed;

    /// <summary>
    /// Raised by ChassisMenu when its preview changes, so the car is rebuilt from the preview.
    /// </summary>
    public static bool RebuildCar;

    public string VehicleID = "00";

    public int hpnew;
    public int tqnew;
    public int rpmnew;

    public AudioSource Idle_Sound;
    public AudioSource Engine_Sound;
    public AudioSource EngineBoost_Sound;

    public bool FireBall;
    private int ExhaustFlameState;
    private GameObject FireL1;
    private GameObject FireL2;
    private GameObject FireL3;
    private GameObject FireL4;
    private GameObject FireR1;
    private GameObject FireR2;
    private GameObject FireR3;
    private GameObject FireR4;
    public GameObject FireL1Location;
    public GameObject FireL2Location;
    public GameObject FireL3Location;
    public GameObject FireL4Location;
    public GameObject FireR1Location;
    public GameObject FireR2Location;
    public GameObject FireR3Location;
    public GameObject FireR4Location;

    public GameObject wheelfrontL;
    public GameObject wheelfrontR;
    public GameObject wheelrearL;
    public GameObject wheelrearR;
    public GameObject tirerearL;
    public GameObject tirerearR;
    public GameObject Hood;
    public GameObject BoostMesh;
    public GameObject Scoop;
    public GameObject Wing;
    public GameObject Wheelie;
    public GameObject Engine;
    public GameObject Headers;
    public GameObject Cage;
    public GameObject Chute;
    public GameObject LicensePlate;
    public GameObject Driver;
    public GameObject Dashboard;

    void Start()
    {
        VehicleID = Memory.VehicleID;
        // Only the first two characters decide: any ID starting "00" skips Dyno, and an ID shorter
        // than two characters throws here.
        if (VehicleID.Substring(0, 2) != "00")
        {
            Dyno();
        }
    }

    void Update()
    {
        // RebuildCar is static, but the first Vehicle whose Update runs clears it. Any other car
        // updated later in the same frame sees it false and keeps its old build.
        if (RebuildCar)
        {
            VehicleID = ChassisMenu.VehicleID;
            if (VehicleID.Substring(0, 2) != "00")
            {
                Dyno();
            }
            RebuildCar = false;
        }
        // This runs every frame, including the frame of a rebuild, so it already uses the newly
        // copied ID.
        if (VehicleID.Substring(0, 2) != "00")
        {
            ExhaustFlames();
        }
    }
}
