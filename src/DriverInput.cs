/*
 * Turns player input into the static driving flags on Vehicle each frame. It reads the keyboard on
 * every platform except Android and iPhone, and reads touches on those two. Update returns early
 * while Memory.LockedCar is set (forcing brake and neutral) or Memory.Replay is set, so neither
 * input path runs then. The touch path splits on the touch count: one finger is matched against
 * fixed screen zones given as fractions of Screen.width and Screen.height, two or more fingers are
 * checked against the same zones for touches 0 and 1, and no fingers release throttle, brake and
 * purge. The shared static fields work differently: ShiftDirection is read to decide what a shift
 * tap does, while ShiftIcon and DestroyBio are written here.
 */
using UnityEngine;

public class DriverInput : MonoBehaviour
    {
    /// <summary>
    /// Decides what a tap on the shift zone does: 1 requests an upshift and any other value
    /// requests a downshift. It starts at 1 and this file only reads it.
    /// </summary>
    public static int ShiftDirection = 1;
    /// <summary>
    /// Set true while a finger rests still (TouchPhase.Stationary) on the shift zone; the keyboard
    /// path never writes it.
    /// </summary>
    public static bool ShiftIcon;
    /// <summary>
    /// On the keyboard path this is raised by holding throttle and brake together or by being on
    /// the TandT or License sub-screen. On the touch path it is raised by any frame with two or
    /// more touches. Nothing in this file sets it back to false.
    /// </summary>
    public static bool DestroyBio;

    public bool isControllable = true;

    void Start()
        {
        // Unity reports only one touch unless multi-touch is enabled, so without this the
        // two-finger branch in Update could never run.
        Input.multiTouchEnabled = true;
        }

    /// <summary>
    /// Runs every frame. The order of the checks matters because several blocks write the same
    /// flag, and the last write in a frame wins.
    /// </summary>
    void Update()
        {
        // A locked car holds the brake on and the gear in neutral and ignores all input. Returning
        // here also leaves every other flag as it was.
        if (Memory.LockedCar)
            {
            Vehicle.Brake = true;
            Vehicle.Gear = 0;
            return;
            }

        // During a replay no flag is written at all, so Vehicle keeps its current values.
        if (Memory.Replay)
            {
            return;
            }

        // Every platform other than Android and iPhone, including the editor, takes the keyboard
        // path. The touch branches below run only on those two.
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
            {
            // The pedals follow the keys held this frame, so each one drops as soon as its key is
            // released.
            Vehicle.Throttle = Input.GetKey(KeyCode.UpArrow);
            Vehicle.Brake = Input.GetKey("space");
            Vehicle.Reverse = Input.GetKey(KeyCode.DownArrow);

            // While the transmission brake is offered, holding space engages it as well. Otherwise
            // it is cleared here every frame, before the t key is checked.
            if (Vehicle.Brake == true && Vehicle.ShowTransBrake == true)
                {
                Vehicle.TransBrake = true;
                }
            else
                {
                Vehicle.TransBrake = false;
                }

            Vehicle.Purge = Input.GetKey("p");

            // Shifts fire on key release, once per press. This code only sets the flags and never
            // clears them. CarCamera.ShiftUp is raised alongside the vehicle flag, but only for
            // upshifts.
            if (Input.GetKeyUp("z"))
                {
                Vehicle.ShiftUp = true;
                CarCamera.ShiftUp = true;
                }

            if (Input.GetKeyUp("x"))
                {
                Vehicle.ShiftDown = true;
                }

            // One release of q toggles the line lock; the else-if stops the same release from
            // turning it on and then straight back off. Turning it on needs ShowLineLock, but
            // turning it off does not.
            if (Input.GetKeyUp("q") && Vehicle.ShowLineLock == true && Vehicle.LineLock == false)
                {
                Vehicle.LineLock = true;
                }
            else if (Input.GetKeyUp("q") && Vehicle.LineLock == true)
                {
                Vehicle.LineLock = false;
                }

            // This runs after the space-based assignment above, so on the frame t goes down or up
            // it overrides that value. Both halves need ShowTransBrake.
            if (Input.GetKeyDown("t") && Vehicle.ShowTransBrake == true && Vehicle.TransBrake == false)
                {
                Vehicle.TransBrake = true;
                }
            else if (Input.GetKeyUp("t") && Vehicle.ShowTransBrake == true && Vehicle.TransBrake == true)
                {
                Vehicle.TransBrake = false;
                }

            // Input can only deploy the chute; nothing here retracts it.
            if (Input.GetKeyUp("w") && Vehicle.ShowChute == true && Vehicle.DeployChute == false)
                {
                Vehicle.DeployChute = true;
                }

            if ((Vehicle.Throttle == true && Vehicle.Brake == true) || Memory.GameSubScreen == "TandT" || Memory.GameSubScreen == "License")
                {
                DestroyBio = true;
                }
            }
        else if (Input.touchCount == 1)
            {
            // With a single finger, a touch that begins in the brake zone releases an engaged line
            // lock. The brake zone is 0 < x < 0.2 of the width with y below 0.3 of the height,
            // measured up from the bottom edge; on 1920x1080 that is x from 0 to 384 and y below
            // 324. The double-tap check further down runs after this, so on the second tap of a
            // double tap the lock is cleared here and then set again, leaving it on.
            if (Vehicle.LineLock == true)
                {
                if (Input.GetTouch(0).position.x > 0.0f * Screen.width)
                    {
                    if (Input.GetTouch(0).position.x < 0.2f * Screen.width)
                        {
                        if (Input.GetTouch(0).position.y < 0.3f * Screen.height)
                            {
                            if (Input.GetTouch(0).phase == TouchPhase.Began)
                                {
                                Vehicle.LineLock = false;
                                }
                            }
                        }
                    }
                }


            // Lifting the finger in the brake zone clears the transmission brake.
            if (Vehicle.TransBrake == true)
                {
                if (Input.GetTouch(0).position.x > 0.0f * Screen.width)
                    {
                    if (Input.GetTouch(0).position.x < 0.2f * Screen.width)
                        {
                        if (Input.GetTouch(0).position.y < 0.3f * Screen.height)
                            {
                            if (Input.GetTouch(0).phase == TouchPhase.Ended)
                                {
                                Vehicle.TransBrake = false;
                                }
                            }
                        }
                    }
                }



            // The pedal zones are tested as one chain, so a single finger drives exactly one of
            // throttle, brake or purge and the other two are cleared. A finger outside all three
            // zones leaves the three flags unchanged. Throttle is x above 0.75 of the width and
            // purge is 0.375 to 0.58, both in the bottom 0.3 of the height.
            if (Input.GetTouch(0).position.x > 0.75f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
                {
                Vehicle.Throttle = true;
                Vehicle.Brake = false;
                Vehicle.Purge = false;
                }
            else if (Input.GetTouch(0).position.x > 0.0f * Screen.width && Input.GetTouch(0).position.x < 0.2f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
                {
                Vehicle.Throttle = false;
                Vehicle.Brake = true;
                Vehicle.Purge = false;
                }
            else if (Input.GetTouch(0).position.x > 0.375f * Screen.width && Input.GetTouch(0).position.x < 0.58f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
                {
                Vehicle.Throttle = false;
                Vehicle.Brake = false;
                Vehicle.Purge = true;
                }
            else if (Input.GetTouch(0).position.x > 0.22f * Screen.width && Input.GetTouch(0).position.x < 0.375f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Began)
                {
                // The shift zone runs from 0.22 to 0.375 of the width, which is x from 422.4 to
                // 720 on a 1920-wide screen. It fires once, on the frame the finger lands, in the
                // direction ShiftDirection gives.
                if (ShiftDirection == 1)
                    {
                    Vehicle.ShiftUp = true;
                    }
                else
                    {
                    Vehicle.ShiftDown = true;
                    }
                }
            else if (Input.GetTouch(0).position.x > 0.22f * Screen.width && Input.GetTouch(0).position.x < 0.375f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary)
                {
                // Holding the finger still on the shift zone raises ShiftIcon instead of shifting
                // again.
                ShiftIcon = true;
                }
            else
                {
                // This else is reached only when the finger is in none of the pedal zones. A touch
                // on throttle, brake or purge therefore leaves ShiftIcon unchanged.
                ShiftIcon = false;
                }



            // The tire-pressure buttons sit at the left edge between 0.36 and 0.56 of the height:
            // x below 0.104 of the width lowers the pressure and 0.104 to 0.208 raises it. They
            // act only while the finger is held still and ShowTirePressure is set. On 1920x1080
            // the lowering button spans x from 0 to about 200 and y from about 389 to 605.
            if (Input.GetTouch(0).position.x < 0.104f * Screen.width && Input.GetTouch(0).position.y < 0.56f * Screen.height && Input.GetTouch(0).position.y > 0.36f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary && Vehicle.ShowTirePressure == true)
                {
                Vehicle.ShowTirePressureDown = true;
                // Above a VehicleSpeed of 1, the hold also forces the brake on and the gear to
                // neutral. This overrides the pedal chain above because it runs later in the
                // frame.
                if (Vehicle.VehicleSpeed > 1)
                    {
                    Vehicle.Brake = true;
                    Vehicle.Gear = 0;
                    }
                }
            else
                {
                Vehicle.ShowTirePressureDown = false;
                }


            // This is the same test as the lowering button, one button-width to the right, and its
            // brake-and-neutral override works the same way.
            if (Input.GetTouch(0).position.x > 0.104f * Screen.width && Input.GetTouch(0).position.x < 0.208f * Screen.width && Input.GetTouch(0).position.y < 0.56f * Screen.height && Input.GetTouch(0).position.y > 0.36f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary && Vehicle.ShowTirePressure == true)
                {
                Vehicle.ShowTirePressureUp = true;
                if (Vehicle.VehicleSpeed > 1)
                    {
                    Vehicle.Brake = true;
                    Vehicle.Gear = 0;
                    }
                }
            else
                {
                Vehicle.ShowTirePressureUp = false;
                }

            // The chute zone is the top fifth of the screen between 0.4 and 0.65 of the width. It
            // fires on the frame the finger lifts there.
            if (Input.GetTouch(0).position.x > 0.4f * Screen.width)
                {
                if (Input.GetTouch(0).position.x < 0.65f * Screen.width)
                    {
                    if (Input.GetTouch(0).position.y > 0.8f * Screen.height)
                        {
                        if (Input.GetTouch(0).phase == TouchPhase.Ended)
                            {
                            if (Vehicle.ShowChute == true && Vehicle.DeployChute == false)
                                {
                                Vehicle.DeployChute = true;
                                }
                            }
                        }
                    }
                }

            // A double tap that lands in the brake zone engages the line lock. It relies on
            // Unity's tapCount reaching 2 for quickly repeated taps.
            if (Vehicle.ShowLineLock == true)
                {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                    if (Input.GetTouch(0).position.x > 0.0f * Screen.width)
                        {
                        if (Input.GetTouch(0).position.x < 0.2f * Screen.width)
                            {
                            if (Input.GetTouch(0).position.y < 0.3f * Screen.height)
                                {
                                if (Input.GetTouch(0).tapCount == 2)
                                    {
                                    Vehicle.LineLock = true;
                                    }
                                }
                            }
                        }
                    }
                }

            // When the transmission brake is offered, it is true exactly while the finger is
            // inside the brake zone and not lifting. Any other position clears it.
            if (Vehicle.ShowTransBrake == true)
                {
                if (Input.GetTouch(0).position.x > 0.0f * Screen.width)
                    {
                    if (Input.GetTouch(0).position.x < 0.2f * Screen.width)
                        {
                        if (Input.GetTouch(0).position.y < 0.3f * Screen.height && Input.GetTouch(0).phase != TouchPhase.Ended)
                            {
                            Vehicle.TransBrake = true;
                            }
                        else
                            {
                            Vehicle.TransBrake = false;
                            }
                        }
                    else
                        {
                        Vehicle.TransBrake = false;
                        }
                    }
                else
                    {
                    Vehicle.TransBrake = false;
                    }
                }
            }
        else if (Input.touchCount > 1)
            {
            // With two or more fingers, only touches 0 and 1 are examined, so any extra finger is
            // ignored. This branch always raises DestroyBio.
            DestroyBio = true;

            // Either finger beginning in the brake zone releases an engaged line lock. Each finger
            // is tested separately, so a second finger landing there counts too.
            if (Vehicle.LineLock == true)
                {
                if (Input.GetTouch(0).position.x > 0.0f * Screen.width)
                    {
                    if (Input.GetTouch(0).position.x < 0.2f * Screen.width)
                        {
                        if (Input.GetTouch(0).position.y < 0.3f * Screen.height)
                            {
                            if (Input.GetTouch(0).phase == TouchPhase.Began)
                                {
                                Vehicle.LineLock = false;
                                }
                            }
                        }
                    }
                }

            if (Vehicle.LineLock == true)
                {
                if (Input.GetTouch(1).position.x > 0.0f * Screen.width)
                    {
                    if (Input.GetTouch(1).position.x < 0.2f * Screen.width)
                        {
                        if (Input.GetTouch(1).position.y < 0.3f * Screen.height)
                            {
                            if (Input.GetTouch(1).phase == TouchPhase.Began)
                                {
                                Vehicle.LineLock = false;
                                }
                            }
                        }
                    }
                }

            // Either finger lifting in the brake zone clears the transmission brake. When
            // ShowTransBrake is set, the block at the end of this branch decides the final value
            // anyway.
            if (Vehicle.TransBrake == true)
                {
                if (Input.GetTouch(0).position.x > 0.0f * Screen.width)
                    {
                    if (Input.GetTouch(0).position.x < 0.2f * Screen.width)
                        {
                        if (Input.GetTouch(0).position.y < 0.3f * Screen.height)
                            {
                            if (Input.GetTouch(0).phase == TouchPhase.Ended)
                                {
                                Vehicle.TransBrake = false;
                                }
                            }
                        }
                    }
                }

            if (Vehicle.TransBrake == true)
                {
                if (Input.GetTouch(1).position.x > 0.0f * Screen.width)
                    {
                    if (Input.GetTouch(1).position.x < 0.2f * Screen.width)
                        {
                        if (Input.GetTouch(1).position.y < 0.3f * Screen.height)
                            {
                            if (Input.GetTouch(1).phase == TouchPhase.Ended)
                                {
                                Vehicle.TransBrake = false;
                                }
                            }
                        }
                    }
                }

            // Unlike the single-finger chain, throttle, brake and purge are tested separately
            // here, so two fingers can hold throttle and brake at once. Each flag is true if
            // either finger is in its zone and false otherwise.
            if (Input.GetTouch(0).position.x > 0.75f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
                {
                Vehicle.Throttle = true;
                }
            else if (Input.GetTouch(1).position.x > 0.75f * Screen.width && Input.GetTouch(1).position.y < 0.3f * Screen.height)
                {
                Vehicle.Throttle = true;
                }
            else
                {
                Vehicle.Throttle = false;
                }

            if (Input.GetTouch(0).position.x < 0.2f * Screen.width && Input.GetTouch(0).position.x > 0.0f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
                {
                Vehicle.Brake = true;
                }
            else if (Input.GetTouch(1).position.x < 0.2f * Screen.width && Input.GetTouch(1).position.x > 0.0f * Screen.width && Input.GetTouch(1).position.y < 0.3f * Screen.height)
                {
                Vehicle.Brake = true;
                }
            else
                {
                Vehicle.Brake = false;
                }

            // Purge also needs the Rigidbody on this object to be moving slower than 5 units per
            // second. The single-finger path does not apply this limit.
            if (Input.GetTouch(0).position.x < 0.58f * Screen.width && Input.GetTouch(0).position.x > 0.375f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height && GetComponent<Rigidbody>().velocity.magnitude < 5.0f)
                {
                Vehicle.Purge = true;
                }
            else if (Input.GetTouch(1).position.x < 0.58f * Screen.width && Input.GetTouch(1).position.x > 0.375f * Screen.width && Input.GetTouch(1).position.y < 0.3f * Screen.height && GetComponent<Rigidbody>().velocity.magnitude < 5.0f)
                {
                Vehicle.Purge = true;
                }
            else
                {
                Vehicle.Purge = false;
                }

            // With two fingers, a shift fires when a finger lifts from the shift zone rather than
            // when it lands. Each finger is checked on its own, so both lifting in the same frame
            // simply set the same flag twice.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                if (Input.GetTouch(0).position.x > 0.22f * Screen.width)
                    {
                    if (Input.GetTouch(0).position.x < 0.375f * Screen.width)
                        {
                        if (Input.GetTouch(0).position.y < 0.3f * Screen.height)
                            {
                            if (ShiftDirection == 1)
                                {
                                Vehicle.ShiftUp = true;
                                }
                            else
                                {
                                Vehicle.ShiftDown = true;
                                }
                            }
                        }
                    }
                }

            if (Input.GetTouch(1).phase == TouchPhase.Ended)
                {
                if (Input.GetTouch(1).position.x > 0.22f * Screen.width)
                    {
                    if (Input.GetTouch(1).position.x < 0.375f * Screen.width)
                        {
                        if (Input.GetTouch(1).position.y < 0.3f * Screen.height)
                            {
                            if (ShiftDirection == 1)
                                {
                                Vehicle.ShiftUp = true;
                                }
                            else
                                {
                                Vehicle.ShiftDown = true;
                                }
                            }
                        }
                    }
                }

            // ShiftIcon is written on every two-finger frame: it is true if either finger rests
            // still on the shift zone and false otherwise.
            if (Input.GetTouch(0).position.x > 0.22f * Screen.width && Input.GetTouch(0).position.x < 0.375f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary)
                {
                ShiftIcon = true;
                }
            else if (Input.GetTouch(1).position.x > 0.22f * Screen.width && Input.GetTouch(1).position.x < 0.375f * Screen.width && Input.GetTouch(1).position.y < 0.3f * Screen.height && Input.GetTouch(1).phase == TouchPhase.Stationary)
                {
                ShiftIcon = true;
                }
            else
                {
                ShiftIcon = false;
                }

            // The tire-pressure buttons use the same zones and speed override as the single-finger
            // path. Touch 0 is checked before touch 1.
            if (Input.GetTouch(0).position.x < 0.104f * Screen.width && Input.GetTouch(0).position.y < 0.56f * Screen.height && Input.GetTouch(0).position.y > 0.36f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary && Vehicle.ShowTirePressure == true)
                {
                Vehicle.ShowTirePressureDown = true;
                if (Vehicle.VehicleSpeed > 1)
                    {
                    Vehicle.Brake = true;
                    Vehicle.Gear = 0;
                    }
                }
            else if (Input.GetTouch(1).position.x < 0.104f * Screen.width && Input.GetTouch(1).position.y < 0.56f * Screen.height && Input.GetTouch(1).position.y > 0.36f * Screen.height && Input.GetTouch(1).phase == TouchPhase.Stationary && Vehicle.ShowTirePressure == true)
                {
                Vehicle.ShowTirePressureDown = true;
                if (Vehicle.VehicleSpeed > 1)
                    {
                    Vehicle.Brake = true;
                    Vehicle.Gear = 0;
                    }
                }
            else
                {
                Vehicle.ShowTirePressureDown = false;
                }

            if (Input.GetTouch(0).position.x > 0.104f * Screen.width && Input.GetTouch(0).position.x < 0.208f * Screen.width && Input.GetTouch(0).position.y < 0.56f * Screen.height && Input.GetTouch(0).position.y > 0.36f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Stationary && Vehicle.ShowTirePressure == true)
                {
                Vehicle.ShowTirePressureUp = true;
                if (Vehicle.VehicleSpeed > 1)
                    {
                    Vehicle.Brake = true;
                    Vehicle.Gear = 0;
                    }
                }
            else if (Input.GetTouch(1).position.x > 0.104f * Screen.width && Input.GetTouch(1).position.x < 0.208f * Screen.width && Input.GetTouch(1).position.y < 0.56f * Screen.height && Input.GetTouch(1).position.y > 0.36f * Screen.height && Input.GetTouch(1).phase == TouchPhase.Stationary && Vehicle.ShowTirePressure == true)
                {
                Vehicle.ShowTirePressureUp = true;
                if (Vehicle.VehicleSpeed > 1)
                    {
                    Vehicle.Brake = true;
                    Vehicle.Gear = 0;
                    }
                }
            else
                {
                Vehicle.ShowTirePressureUp = false;
                }

            // Either finger lifting in the chute zone deploys the chute, as in the single-finger
            // path.
            if (Input.GetTouch(0).position.x > 0.4f * Screen.width)
                {
                if (Input.GetTouch(0).position.x < 0.65f * Screen.width)
                    {
                    if (Input.GetTouch(0).position.y > 0.8f * Screen.height)
                        {
                        if (Input.GetTouch(0).phase == TouchPhase.Ended)
                            {
                            if (Vehicle.ShowChute == true && Vehicle.DeployChute == false)
                                {
                                Vehicle.DeployChute = true;
                                }
                            }
                        }
                    }
                }

            if (Input.GetTouch(1).position.x > 0.4f * Screen.width)
                {
                if (Input.GetTouch(1).position.x < 0.65f * Screen.width)
                    {
                    if (Input.GetTouch(1).position.y > 0.8f * Screen.height)
                        {
                        if (Input.GetTouch(1).phase == TouchPhase.Ended)
                            {
                            if (Vehicle.ShowChute == true && Vehicle.DeployChute == false)
                                {
                                Vehicle.DeployChute = true;
                                }
                            }
                        }
                    }
                }

            // Touch 1 is checked for a double tap only when touch 0 did not just begin in the
            // brake zone. If touch 0 did begin there, touch 1 is ignored even when touch 0's
            // tapCount is not 2.
            if (Vehicle.ShowLineLock == true)
                {
                if (Input.GetTouch(0).phase == TouchPhase.Began && Input.GetTouch(0).position.x > 0.0f * Screen.width && Input.GetTouch(0).position.x < 0.2f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
                    {
                    if (Input.GetTouch(0).tapCount == 2)
                        {
                        Vehicle.LineLock = true;
                        }
                    }
                else if (Input.GetTouch(1).phase == TouchPhase.Began)
                    {
                    if (Input.GetTouch(1).position.x > 0.0f * Screen.width)
                        {
                        if (Input.GetTouch(1).position.x < 0.2f * Screen.width)
                            {
                            if (Input.GetTouch(1).position.y < 0.3f * Screen.height)
                                {
                                if (Input.GetTouch(1).tapCount == 2)
                                    {
                                    Vehicle.LineLock = true;
                                    }
                                }
                            }
                        }
                    }
                }

            // Unlike the single-finger path, a finger lifting in the brake zone still counts here,
            // so the transmission brake stays on during that frame.
            if (Vehicle.ShowTransBrake == true)
                {
                if (Input.GetTouch(0).position.x > 0.0f * Screen.width && Input.GetTouch(0).position.x < 0.2f * Screen.width && Input.GetTouch(0).position.y < 0.3f * Screen.height)
                    {
                    Vehicle.TransBrake = true;
                    }
                else if (Input.GetTouch(1).position.x > 0.0f * Screen.width && Input.GetTouch(1).position.x < 0.2f * Screen.width && Input.GetTouch(1).position.y < 0.3f * Screen.height)
                    {
                    Vehicle.TransBrake = true;
                    }
                else
                    {
                    Vehicle.TransBrake = false;
                    }
                }
            }
        else
            {
            // With no fingers, the three pedal flags drop. Line lock, transmission brake, chute
            // and shift requests keep their values.
            Vehicle.Throttle = false;
            Vehicle.Brake = false;
            Vehicle.Purge = false;
            }
        }
    }
