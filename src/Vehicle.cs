/*
 * Derives engine output and sound choices from fixed character positions in the vehicle's
 * VehicleID string, and keeps exhaust-flame effects in step with the throttle. Dyno passes
 * VehicleID to the static DynoRule, which writes horsepower, torque and rev limit into the
 * instance fields hpnew, tqnew and rpmnew. DynoSounds then picks audio clips from the same string
 * and from the new hpnew, so DynoRule must run first. ExhaustFlames swaps flame prefabs only when
 * Throttle no longer matches the latch kept in ExhaustFlameState, and OnDestroy removes the part
 * objects when the vehicle goes away.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Vehicle : Photon.MonoBehaviour
{
    /// <summary>
    /// These tuning values are static, so all Vehicle instances share one copy, and a change made
    /// through any vehicle applies to every vehicle.
    /// </summary>
    public static float EngineRPM = 1000;
    public static float EffectiveBoost = 1;
    public static float steerReleaseTime = .6f;
    public static float veloSteerReleaseTime = 1;
    public static float steerTime = 1.2f;
    public static float veloSteerTime = 1;
    public static float SteerDeadZone = 0.1f;
    public static float SteeringSensitivity = 2;
    public static float steerCorrectionFactor = 16f;
    public static float maxSteeringAngle = 28f;



    /// <summary>
    /// Rebuilds the exhaust flame objects only when the throttle state changes. ExhaustFlameState
    /// records which prefab set was last spawned: 1 for the on prefabs and 2 for the off prefabs.
    /// Calling this repeatedly with the same Throttle therefore does nothing after the first call.
    /// VehicleID must be at least 93 characters long, since Substring(92, 1) throws otherwise. Any
    /// character other than 2, 3 or 4 at index 92 leaves the existing flames and the state
    /// untouched.
    /// </summary>
    void ExhaustFlames()
    {
        // While FireBall is set, the flames stay as they are and ExhaustFlameState is not touched.
        if (FireBall)
        {
            return;
        }
        // Index 92 value 2 uses all eight flame anchors, four per side.
        if(VehicleID.Substring(92,1) == "2")
        {
                if (Throttle == true && ExhaustFlameState != 1)
                {
                    // The old objects are destroyed before the fields are overwritten; otherwise
                    // the previous flames would stay in the scene with no reference left to remove
                    // them.
                    Destroy(FireL1);
                    Destroy(FireL2);
                    Destroy(FireL3);
                    Destroy(FireL4);
                    Destroy(FireR1);
                    Destroy(FireR2);
                    Destroy(FireR3);
                    Destroy(FireR4);
                    // Each flame spawns at its anchor's world position and rotation.
                    FireL1 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
                    FireL2 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL2Location.transform.position, FireL2Location.transform.rotation) as GameObject;
                    FireL3 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL3Location.transform.position, FireL3Location.transform.rotation) as GameObject;
                    FireL4 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL4Location.transform.position, FireL4Location.transform.rotation) as GameObject;
                    FireR1 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
                    FireR2 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR2Location.transform.position, FireR2Location.transform.rotation) as GameObject;
                    FireR3 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR3Location.transform.position, FireR3Location.transform.rotation) as GameObject;
                    FireR4 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR4Location.transform.position, FireR4Location.transform.rotation) as GameObject;
                    // Parenting to the vehicle makes each flame move with it and be destroyed
                    // along with it, and each child gets a fixed name under the vehicle.
                    FireL1.name = "FireL1";
                    FireL1.transform.parent = transform;
                    FireL2.name = "FireL2";
                    FireL2.transform.parent = transform;
                    FireL3.name = "FireL3";
                    FireL3.transform.parent = transform;
                    FireL4.name = "FireL4";
                    FireL4.transform.parent = transform;
                    FireR1.name = "FireR1";
                    FireR1.transform.parent = transform;
                    FireR2.name = "FireR2";
                    FireR2.transform.parent = transform;
                    FireR3.name = "FireR3";
                    FireR3.transform.parent = transform;
                    FireR4.name = "FireR4";
                    FireR4.transform.parent = transform;
                    ExhaustFlameState = 1;
                }
                // This mirrors the on branch but uses the off prefab; because Throttle cannot be
                // both true and false, at most one of the two blocks runs per call.
                if (Throttle == false && ExhaustFlameState != 2)
                {
                    Destroy(FireL1);
                    Destroy(FireL2);
                    Destroy(FireL3);
                    Destroy(FireL4);
                    Destroy(FireR1);
                    Destroy(FireR2);
                    Destroy(FireR3);
                    Destroy(FireR4);
                    FireL1 = Instantiate(Resources.Load("ExhaustFlameOff"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
                    FireL2 = Instantiate(Resources.Load("ExhaustFlameOff"), FireL2Location.transform.position, FireL2Location.transform.rotation) as GameObject;
                    FireL3 = Instantiate(Resources.Load("ExhaustFlameOff"), FireL3Location.transform.position, FireL3Location.transform.rotation) as GameObject;
                    FireL4 = Instantiate(Resources.Load("ExhaustFlameOff"), FireL4Location.transform.position, FireL4Location.transform.rotation) as GameObject;
                    FireR1 = Instantiate(Resources.Load("ExhaustFlameOff"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
                    FireR2 = Instantiate(Resources.Load("ExhaustFlameOff"), FireR2Location.transform.position, FireR2Location.transform.rotation) as GameObject;
                    FireR3 = Instantiate(Resources.Load("ExhaustFlameOff"), FireR3Location.transform.position, FireR3Location.transform.rotation) as GameObject;
                    FireR4 = Instantiate(Resources.Load("ExhaustFlameOff"), FireR4Location.transform.position, FireR4Location.transform.rotation) as GameObject;
                    FireL1.name = "FireL1";
                    FireL1.transform.parent = transform;
                    FireL2.name = "FireL2";
                    FireL2.transform.parent = transform;
                    FireL3.name = "FireL3";
                    FireL3.transform.parent = transform;
                    FireL4.name = "FireL4";
                    FireL4.transform.parent = transform;
                    FireR1.name = "FireR1";
                    FireR1.transform.parent = transform;
                    FireR2.name = "FireR2";
                    FireR2.transform.parent = transform;
                    FireR3.name = "FireR3";
                    FireR3.transform.parent = transform;
                    FireR4.name = "FireR4";
                    FireR4.transform.parent = transform;
                    ExhaustFlameState = 2;
                }
        }
        else
        if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4")
        {
                // Index 92 values 3 and 4 use only the L1 and R1 anchors.
                if (Throttle == true && ExhaustFlameState != 1)
                {                    
                    Destroy(FireL1);
                    Destroy(FireL2);
                    Destroy(FireR1);
                    Destroy(FireR2);
                    
                        //Nitrous Flames
                    if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2")
                    {
                        // Index 95 value 1 or 2 selects the blue prefab, and anything else selects
                        // the standard one. FireL2 and FireR2 are placed at the L1 and R1 anchors,
                        // so each side gets two overlapping flames at the same spot.
                        FireL1 = Instantiate(Resources.Load("ExhaustFlameBlueOn"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
                        FireL2 = Instantiate(Resources.Load("ExhaustFlameBlueOn"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
                        FireR1 = Instantiate(Resources.Load("ExhaustFlameBlueOn"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
                        FireR2 = Instantiate(Resources.Load("ExhaustFlameBlueOn"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
                    }
                    else //Blower||TurboFlames
                    {
                        FireL1 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
                        FireL2 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
                        FireR1 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
                        FireR2 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
                    }
                    
                    FireL1.name = "FireL1";
                    FireL1.transform.parent = transform;
                    FireL2.name = "FireL2";
                    FireL2.transform.parent = transform;
                    FireR1.name = "FireR1";
                    FireR1.transform.parent = transform;
                    FireR2.name = "FireR2";
                    FireR2.transform.parent = transform;
                    ExhaustFlameState = 1;
                }
                if (Throttle == false && ExhaustFlameState != 2)
                {
                    // In the off state only FireL1 and FireR1 are recreated. FireL2 and FireR2 are
                    // destroyed here and keep pointing at destroyed objects until the next change
                    // to the on state replaces them.
                    Destroy(FireL1);
                    Destroy(FireR1);
                    Destroy(FireL2);
                    Destroy(FireR2);
                    if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2")
                    {
                        FireL1 = Instantiate(Resources.Load("ExhaustFlameBlueOff"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
                        FireR1 = Instantiate(Resources.Load("ExhaustFlameBlueOff"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
                    }
                    else
                    {
                        FireL1 = Instantiate(Resources.Load("ExhaustFlameOff"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
                        FireR1 = Instantiate(Resources.Load("ExhaustFlameOff"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
                    }
                    FireL1.name = "FireL1";
                    FireL1.transform.parent = transform;
                    FireR1.name = "FireR1";
                    FireR1.transform.parent = transform;
                    ExhaustFlameState = 2;

                }
        }
    }


    /// <summary>
    /// Computes the engine figures into this vehicle's hpnew, tqnew and rpmnew fields, then picks
    /// the matching sounds; the order matters because DynoSounds reads hpnew.
    /// </summary>
    private void Dyno()
    {
        DynoRule(VehicleID, out hpnew, out tqnew, out rpmnew);
        DynoSounds();
    }

    /// <summary>
    /// The horsepower, torque and rev-limit part of Dyno, which EngineMenu shares.
    /// </summary>
    public static void DynoRule(string VehicleID, out int hpnew, out int tqnew, out int rpmnew)
    {
        // These are the starting figures before any part bonuses. Each index from 84 to 92 is read
        // as one character and adds a fixed amount for each listed value; any other character,
        // such as 0, adds nothing. VehicleID needs at least 96 characters because index 95 is read
        // last, and a null VehicleID throws.
        hpnew = 250;
        tqnew = 350;
        rpmnew = 5000;
        // Index 84 carries the largest additive bonuses of all the slots, up to 320 hp and 285
        // torque for value 3.
        if (VehicleID.Substring(84, 1) == "1")
        {
            hpnew = hpnew + 20;
            tqnew = tqnew + 10;
            rpmnew = rpmnew + 100;
        }
        else if (VehicleID.Substring(84, 1) == "2")
        {
            hpnew = hpnew + 220; 
            tqnew = tqnew + 210;
            rpmnew = rpmnew + 200;
        }
        else if (VehicleID.Substring(84, 1) == "3")
        {
            hpnew = hpnew + 320; 
            tqnew = tqnew + 285;
            rpmnew = rpmnew + 300;
        }
        if (VehicleID.Substring(85, 1) == "1")
        {
            hpnew = hpnew + 20;
            tqnew = tqnew + 10;
            rpmnew = rpmnew + 100;
        }
        else if (VehicleID.Substring(85, 1) == "2")
        {
            hpnew = hpnew + 50;
            tqnew = tqnew + 30;
            rpmnew = rpmnew + 300;
        }
        else if (VehicleID.Substring(85, 1) == "3")
        {
            hpnew = hpnew + 150;
            tqnew = tqnew + 80;
            rpmnew = rpmnew + 400;
        }
        if (VehicleID.Substring(86, 1) == "1")
        {
            hpnew = hpnew + 20;
            tqnew = tqnew + 10;
            rpmnew = rpmnew + 100;
        }
        else if (VehicleID.Substring(86, 1) == "2")
        {
            hpnew = hpnew + 40;
            tqnew = tqnew + 15; 
            rpmnew = rpmnew + 200;
        }
        else if (VehicleID.Substring(86, 1) == "3") 
        {
            hpnew = hpnew + 60; 
            tqnew = tqnew + 35; 
            rpmnew = rpmnew + 500;
        }
        if (VehicleID.Substring(87, 1) == "1")
        {
            hpnew = hpnew + 30;
            tqnew = tqnew + 10; 
            rpmnew = rpmnew + 100;
        }
        else if (VehicleID.Substring(87, 1) == "2")
        {
            hpnew = hpnew + 60; 
            tqnew = tqnew + 20; 
            rpmnew = rpmnew + 100;
        }
        else if (VehicleID.Substring(87, 1) == "3")
        {
            // Value 3 at this index trades 20 horsepower and 20 torque for 300 more rpm, so the
            // totals can go down as well as up.
            hpnew = hpnew - 20;
            tqnew = tqnew - 20; 
            rpmnew = rpmnew + 300;
        }
        if (VehicleID.Substring(88, 1) == "1")
        {
            hpnew = hpnew + 30;
            tqnew = tqnew + 20; 
            rpmnew = rpmnew + 100;
        }
        else if (VehicleID.Substring(88, 1) == "2")
        {
            hpnew = hpnew + 80; 
            tqnew = tqnew + 30; 
            rpmnew = rpmnew + 200;
        }
        else if (VehicleID.Substring(88, 1) == "3")
        {
            hpnew = hpnew - 20; 
            tqnew = tqnew - 20; 
            rpmnew = rpmnew + 400;
        }
        if (VehicleID.Substring(89, 1) == "1")
        {
            hpnew = hpnew + 50;
            tqnew = tqnew + 20; 
            rpmnew = rpmnew + 300;
        }
        else if (VehicleID.Substring(89, 1) == "2")
        {
            hpnew = hpnew + 100; 
            tqnew = tqnew + 25; 
            rpmnew = rpmnew + 400;
        }
        else if (VehicleID.Substring(89, 1) == "3")
        {
            hpnew = hpnew + 170; 
            tqnew = tqnew + 40; 
            rpmnew = rpmnew + 500;
        }
        if (VehicleID.Substring(90, 1) == "1")
        {
            hpnew = hpnew + 20;
            tqnew = tqnew + 15; 
            rpmnew = rpmnew + 100;
        }
        else if (VehicleID.Substring(90, 1) == "2")
        {
            hpnew = hpnew + 50; 
            tqnew = tqnew + 35; 
            rpmnew = rpmnew + 200;
        }
        else if (VehicleID.Substring(90, 1) == "3")
        {
            hpnew = hpnew + 100; 
            tqnew = tqnew + 85; 
            rpmnew = rpmnew + 400;
        }
        if (VehicleID.Substring(91, 1) == "1")
        {
            hpnew = hpnew + 50;
            tqnew = tqnew + 30; 
            rpmnew = rpmnew + 100;
        }
        else if (VehicleID.Substring(91, 1) == "2")
        {
            hpnew = hpnew + 100; 
            tqnew = tqnew + 55; 
            rpmnew = rpmnew + 300;
        }
        else if (VehicleID.Substring(91, 1) == "3")
        {
            hpnew = hpnew + 200; 
            tqnew = tqnew + 205; 
            rpmnew = rpmnew + 500;
        }
        else if (VehicleID.Substring(91, 1) == "4")
        {
            // Values 4 and 5 give identical bonuses at this index.
            hpnew = hpnew + 250; 
            tqnew = tqnew + 255; 
            rpmnew = rpmnew + 700;
        }
        else if (VehicleID.Substring(91, 1) == "5")
        {
            hpnew = hpnew + 250;
            tqnew = tqnew + 255; 
            rpmnew = rpmnew + 700;
        }
        else if (VehicleID.Substring(91, 1) == "6")
        {
            hpnew = hpnew + 100;
            tqnew = tqnew + 55; 
            rpmnew = rpmnew + 200;
        }
        if (VehicleID.Substring(92, 1) == "1")
        {
            hpnew = hpnew + 30;
            tqnew = tqnew + 15; 
            rpmnew = rpmnew + 100;
        }
        else if (VehicleID.Substring(92, 1) == "2")
        {
            hpnew = hpnew + 80; 
            tqnew = tqnew + 40; 
            rpmnew = rpmnew + 200;
        }
        else if (VehicleID.Substring(92, 1) == "3")
        {
            // Values 2, 3 and 4 at index 92 give the same bonus here; the distinction matters in
            // ExhaustFlames, which builds different flames for them.
            hpnew = hpnew + 80; 
            tqnew = tqnew + 40; 
            rpmnew = rpmnew + 200;
        }
        else if (VehicleID.Substring(92, 1) == "4")
        {
            hpnew = hpnew + 80; 
            tqnew = tqnew + 40; 
            rpmnew = rpmnew + 200;
        }
        // Index 95 scales the summed horsepower and torque instead of adding to them.
        // Convert.ToInt32 rounds the product to the nearest whole number (ties to even), and the
        // result is then multiplied by 10. The factor therefore acts as ten times its written
        // value, and the result ends in 0. For example, with every other index at 0 and index 95
        // at 1: 250 * .155 = 38.75 rounds to 39, giving 390 hp; 350 * .167 = 58.45 rounds to 58,
        // giving 580 torque; rpm becomes 5500.
        if (VehicleID.Substring(95, 1) == "1")
        {
            hpnew = System.Convert.ToInt32((hpnew * .155f)) * 10;
            tqnew = System.Convert.ToInt32((tqnew * .167f)) * 10;
            rpmnew = rpmnew + 500;

        }
        else if (VehicleID.Substring(95, 1) == "2")
        {
            hpnew = System.Convert.ToInt32((hpnew * .194f)) * 10;
            tqnew = System.Convert.ToInt32((tqnew * .185f)) * 10;
            rpmnew = rpmnew + 500;
        }
        else if (VehicleID.Substring(95, 1) == "3")
        {
            hpnew = System.Convert.ToInt32((hpnew * .194f)) * 10; 
            tqnew = System.Convert.ToInt32((tqnew * .185f)) * 10;
            rpmnew = rpmnew + 1000;
        }
        else if (VehicleID.Substring(95, 1) == "4")
        {
            hpnew = System.Convert.ToInt32((hpnew * .271f)) * 10; 
            tqnew = System.Convert.ToInt32((tqnew * .2315f)) * 10; 
            rpmnew = rpmnew + 1000;
        }
        else if (VehicleID.Substring(95, 1) == "5")
        {
            hpnew = System.Convert.ToInt32((hpnew * .21f)) * 10; 
            tqnew = System.Convert.ToInt32((tqnew * .215f)) * 10; 
            rpmnew = rpmnew + 1300;
        }
        else if (VehicleID.Substring(95, 1) == "6")
        {
            // For example, with index 84 at 2 and all other bonus indexes at 0, the sums reaching
            // this step are 470 hp, 560 torque and 5200 rpm. Here 470 * .294 = 138.18 gives 1380
            // hp, 560 * .269 = 150.64 gives 1510 torque, and rpm reaches 6500.
            hpnew = System.Convert.ToInt32((hpnew * .294f)) * 10; 
            tqnew = System.Convert.ToInt32((tqnew * .269f)) * 10; 
            rpmnew = rpmnew + 1300;
        }
        else if (VehicleID.Substring(95, 1) == "7")
        {
            // Value 7 repeats the factors and rpm of value 1, and value 8 repeats those of value
            // 3. Any index 95 value outside 1 to 8 leaves the summed figures unscaled.
            hpnew = System.Convert.ToInt32((hpnew * .155f)) * 10; 
            tqnew = System.Convert.ToInt32((tqnew * .167f)) * 10; 
            rpmnew = rpmnew + 500;
        }
        else if (VehicleID.Substring(95, 1) == "8")
        {
            hpnew = System.Convert.ToInt32((hpnew * .194f)) * 10; 
            tqnew = System.Convert.ToInt32((tqnew * .185f)) * 10; 
            rpmnew = rpmnew + 1000;
        }
    }

    /// <summary>
    /// Sets three AudioSource clips from the index 95 character, which falls into one of three
    /// groups: 3, 4, 7 and 8; 5 and 6; and everything else. Only the idle clip for the last two
    /// groups depends on hpnew, so this must run after DynoRule has filled that field. With the
    /// 1380 hp example from index 95 at 6, the idle clip is Idle1.
    /// </summary>
    private void DynoSounds()
    {
        if (VehicleID.Substring(95, 1) == "3" ||VehicleID.Substring(95, 1) == "4"||VehicleID.Substring(95,1) == "7"||VehicleID.Substring(95,1) == "8")
        {
            Idle_Sound.clip = Resources.Load("Sound/Garage-Turbo1") as AudioClip;
        }
        else if (hpnew > 1000)
        {
            Idle_Sound.clip = Resources.Load("Sound/Idle1") as AudioClip;
        }
        else
        {
            Idle_Sound.clip = Resources.Load("Sound/StockEngine") as AudioClip;
        }

        // The engine clip follows the same three groups as the boost clip below, so the two stay
        // paired for any value.
        if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4" || VehicleID.Substring(95, 1) == "7" || VehicleID.Substring(95, 1) == "8")
        {
            Engine_Sound.clip = Resources.Load("Sound/EngineBlower") as AudioClip;
        }
        else if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6" ) //Turboboost Sounds
        {
            Engine_Sound.clip = Resources.Load("Sound/EngineTurbo") as AudioClip;
        }
        else
        {
            Engine_Sound.clip = Resources.Load("Sound/EngineNA") as AudioClip;
        }

        if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4" || VehicleID.Substring(95, 1) == "7" || VehicleID.Substring(95, 1) == "8")
        {
            EngineBoost_Sound.clip = Resources.Load("Sound/Blower") as AudioClip;
        }
        else if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6" ) //Turboboost Sounds
        {
            EngineBoost_Sound.clip = Resources.Load("Sound/Turbo") as AudioClip;
        }
        else
        {
            // With no boost group there is no boost clip, so the source is given null instead of
            // keeping whatever clip it held before.
            EngineBoost_Sound.clip = null;
        }
    }



    /// <summary>
    /// Unity calls this when the vehicle is destroyed, and the listed part objects are destroyed
    /// with it so they do not remain in the scene. The flame objects are not listed because
    /// ExhaustFlames parents them to the vehicle, and Unity destroys children together with their
    /// parent.
    /// </summary>
    void OnDestroy()
    {
        
        //Destroy
        Destroy(wheelfrontL);
        Destroy(wheelfrontR);
        Destroy(wheelrearL);
        Destroy(wheelrearR);
        Destroy(tirerearL);
        Destroy(tirerearR);
        Destroy(Hood);
        Destroy(BoostMesh);
        Destroy(Scoop);
        Destroy(Wing);
        Destroy(Wheelie);
        Destroy(Engine);
        Destroy(Headers);
        Destroy(Cage);
        Destroy(Chute);
        Destroy(LicensePlate);
        Destroy(Driver);
        Destroy(Dashboard);
    }
}
