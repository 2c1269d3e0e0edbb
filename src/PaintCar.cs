/*
 * Paints a car model from a fixed-width digit string that packs a body colour, six decal slots
 * (two lettering, two scoop, two wing) and a trim digit. Start picks whose car this object shows
 * from the loaded level, the object's X position, Memory.Lane and the current event. It then
 * parses that car's paint string into the shared static fields and calls Paint, which loads decal
 * textures and writes colours, textures, offsets, scales and reflection settings into the child
 * renderers' materials. Update repaints when RepaintCar is set or when any public static paint
 * value differs from this instance's last painted copy. Outside _City, _Track and _Rockingham,
 * Update also writes the edited values back into Memory.PaintID.
 */
using UnityEngine;
using System;

/// <summary>
/// Every paint value is static, so all PaintCar instances in a scene share one set, while each
/// instance keeps its own Old snapshot, source strings and cached textures. Paint parses into the
/// shared fields right before it uses them within the same call, so each car is painted from its
/// own string even when two cars are present.
/// </summary>
public class PaintCar : Photon.MonoBehaviour
{
    #region Local Variables

    /// <summary>
    /// Both shaders are looked up once in Start and reused by every Paint call of this instance.
    /// Shader.Find returns null for a shader it cannot find.
    /// </summary>
    private Shader shaderDoor;
    private Shader shaderBody;

    /// <summary>
    /// Public repaint request read by every instance's Update. While it is set and this instance's
    /// PaintID is long enough, Update reparses and repaints; the counting in Update clears it once
    /// enough repaints have happened, and the change-detection path also clears it.
    /// </summary>
    public static bool RepaintCar = false;
    /// <summary>
    /// Static, so it counts repaints for the current RepaintCar request across all instances; it is
    /// reset to zero together with the flag.
    /// </summary>
    private static int RepaintCount;

    /// <summary>
    /// Body colour channels, normally 0 to 1. In the paint string each takes four digits at offsets
    /// 0, 4 and 8 holding the value times 1000, so "0200" parses to 0.2 and "1000" to 1.0. These
    /// initial values match the ColorOld initial values further down.
    /// </summary>
    public static float ColorRed = 0.2f;
    public static float ColorGreen = 0.3f;
    public static float ColorBlue = 0.4f;

    /// <summary>
    /// First lettering decal: a two-digit texture id plus colour, scale and position, read from
    /// paint string characters 12 to 39. Paint loads Rust01 for id 99 and Lettering0 for id 0.
    /// </summary>
    public static int Lettering1;
    /// <summary>
    /// Starts at 0, so the first Paint treats any non-zero Lettering1 id as changed and loads its
    /// texture; an id of 0 is handled by Paint's zero check instead.
    /// </summary>
    private int Lettering1Old = 0;
    public static float Lettering1Red = 0.5f;
    public static float Lettering1Green = 0.5f;
    public static float Lettering1Blue = 0.5f;
    /// <summary>
    /// Scale is stored as three digits holding the value times 100: "150" parses to 1.5, and 1.5 is
    /// written back as "150". Scales of 10 or more would need four digits and shift every later
    /// field.
    /// </summary>
    public static float Lettering1ScaleX = 1f;
    /// <summary>
    /// Position is stored as four raw digits with no scaling. Paint turns the same digits into a
    /// texture offset by dividing by 1000, so "0250" gives an X offset of 0.25.
    /// </summary>
    public static float Lettering1PositionX;
    private float Lettering1PositionXOld;
    public static float Lettering1ScaleY = 1f;
    /// <summary>
    /// Y position uses the same four digits, but Paint also subtracts 1 after dividing, so "0500"
    /// gives a Y offset of 0.5 - 1 = -0.5.
    /// </summary>
    public static float Lettering1PositionY;
    private float Lettering1PositionYOld;

    /// <summary>
    /// Second lettering decal, characters 40 to 67. Its id also steers Paint: above 36 the
    /// Paint-tagged renderers switch to shaderDoor, and Scoop and Wing renderers stop receiving a
    /// new second-slot texture.
    /// </summary>
    public static int Lettering2;
    private int Lettering2Old = 0;
    public static float Lettering2Red = 0.5f;
    public static float Lettering2Green = 0.5f;
    public static float Lettering2Blue = 0.5f;
    public static float Lettering2ScaleX = 1f;
    public static float Lettering2PositionX;
	private float Lettering2PositionXOld;
    public static float Lettering2ScaleY = 1f;
    public static float Lettering2PositionY;
	private float Lettering2PositionYOld;

	/// <summary>
	/// Per-instance lettering textures loaded from Resources. Paint replaces one only when its id
	/// is zero or differs from the matching Old id, so an unchanged non-zero id reuses the cached
	/// texture.
	/// </summary>
	private Texture2D Lettering1Texture;
	private Texture2D Lettering2Texture;

    /// <summary>
    /// First scoop decal, characters 68 to 95. Paint draws it in the _Lettering1 slot of renderers
    /// tagged Scoop, and uses Rust01 instead whenever either lettering id is 99.
    /// </summary>
    public static int Scoop1;
    private int Scoop1Old;
    public static float Scoop1Red = 0.5f;
    public static float Scoop1Green = 0.5f;
    public static float Scoop1Blue = 0.5f;
    public static float Scoop1ScaleX = 1f;
    public static float Scoop1PositionX;
    private float Scoop1PositionXOld;
    public static float Scoop1ScaleY = 1f;
    public static float Scoop1PositionY;
    private float Scoop1PositionYOld;

    /// <summary>
    /// Second scoop decal, characters 96 to 123, drawn in the _Lettering2 slot of Scoop renderers.
    /// </summary>
    public static int Scoop2;
    private int Scoop2Old;
    public static float Scoop2Red = 0.5f;
    public static float Scoop2Green = 0.5f;
    public static float Scoop2Blue = 0.5f;
    public static float Scoop2ScaleX = 1f;
    public static float Scoop2PositionX;
	private float Scoop2PositionXOld;
    public static float Scoop2ScaleY = 1f;
    public static float Scoop2PositionY;
	private float Scoop2PositionYOld;

	/// <summary>
	/// Textures for the two scoop slots. Scoop1Texture can also be swapped for Rust01 while Paint
	/// walks the renderers, not only when the scoop id changes.
	/// </summary>
	private Texture2D Scoop1Texture;
	private Texture2D Scoop2Texture;

    /// <summary>
    /// First wing decal, characters 124 to 151, drawn in the _Lettering1 slot of renderers tagged
    /// Wing.
    /// </summary>
    public static int Wing1;
    private int Wing1Old;
    public static float Wing1Red = 0.5f;
    public static float Wing1Green = 0.5f;
    public static float Wing1Blue = 0.5f;
    public static float Wing1ScaleX = 1f;
    public static float Wing1PositionX;
    private float Wing1PositionXOld;
    public static float Wing1ScaleY = 1f;
    public static float Wing1PositionY;
    private float Wing1PositionYOld;

    /// <summary>
    /// Second wing decal, characters 152 to 179, the last decal block before the trim digit.
    /// </summary>
    public static int Wing2;
    private int Wing2Old;
    public static float Wing2Red = 0.5f;
    public static float Wing2Green = 0.5f;
    public static float Wing2Blue = 0.5f;
    public static float Wing2ScaleX = 1f;
    public static float Wing2PositionX;
	private float Wing2PositionXOld;
    public static float Wing2ScaleY = 1f;
    public static float Wing2PositionY;
	private float Wing2PositionYOld;

	/// <summary>
	/// Textures for the two wing slots. Wing ids map straight to lettering resource names and have
	/// no rust case of their own.
	/// </summary>
	private Texture2D Wing1Texture;
	private Texture2D Wing2Texture;
    
    /// <summary>
    /// Single-digit trim choice stored at character 180. Paint reads 1, 2 and 3 for renderers
    /// tagged Murdered; any other digit falls to the default grey trim.
    /// </summary>
    public static int TrimOption;
    /// <summary>
    /// Unlike the other Old values this one is static, so a repaint by any instance updates it for
    /// all of them.
    /// </summary>
    public static int TrimOptionOld;

    /// <summary>
    /// Snapshot of the values this instance last painted. Update repaints whenever a static value
    /// differs from its snapshot, and refreshes the snapshot afterwards so the same values do not
    /// trigger again. The starting values equal the static field initialisers.
    /// </summary>
    private float ColorRedOld = 0.2f;
    private float ColorGreenOld = 0.3f;
    private float ColorBlueOld = 0.4f;

    private float Lettering1RedOld = 0.5f;
    private float Lettering1GreenOld = 0.5f;
	private float Lettering1BlueOld = 0.5f;
	private float Lettering1ScaleXOld = 1f;
    private float Lettering1ScaleYOld = 1f;

    private float Lettering2RedOld = 0.5f;
    private float Lettering2GreenOld = 0.5f;
	private float Lettering2BlueOld = 0.5f;
	private float Lettering2ScaleXOld = 1f;
    private float Lettering2ScaleYOld = 1f;

    private float Scoop1RedOld = 0.5f;
    private float Scoop1GreenOld = 0.5f;
    private float Scoop1BlueOld = 0.5f;
    private float Scoop1ScaleXOld = 1f;
    private float Scoop1ScaleYOld = 1f;

    private float Scoop2RedOld = 0.5f;
    private float Scoop2GreenOld = 0.5f;
    private float Scoop2BlueOld = 0.5f;
    private float Scoop2ScaleXOld = 1f;
    private float Scoop2ScaleYOld = 1f;

    private float Wing1RedOld = 0.5f;
    private float Wing1GreenOld = 0.5f;
    private float Wing1BlueOld = 0.5f;
    private float Wing1ScaleXOld = 1f;
    private float Wing1ScaleYOld = 1f;

    private float Wing2RedOld = 0.5f;
    private float Wing2GreenOld = 0.5f;
    private float Wing2BlueOld = 0.5f;
    private float Wing2ScaleXOld = 1f;
    private float Wing2ScaleYOld = 1f;

    #endregion

    /// <summary>
    /// Fixed-width digit string for this car's paint. It stays empty when no source rule matches,
    /// for example a car at exactly X = 0 in _City, _Track or _Rockingham. Start, Paint and the
    /// RepaintCar path only parse it when it is longer than 180 characters.
    /// </summary>
    private string PaintID = string.Empty;
    /// <summary>
    /// Vehicle string for the chosen car. This class reads only its character at index 35, which
    /// decides reflection, the Murdered trim override and whether rust id 99 is kept.
    /// </summary>
    private string VehicleID = string.Empty;

    #region Start

    /// <summary>
    /// Resolves whose car this object shows, parses that car's paint string into the shared statics
    /// and paints once. The Old snapshot is not recorded here, so the first Update usually finds
    /// differences and takes its change path.
    /// </summary>
    void Start()
    {
		shaderDoor = Shader.Find( "Reflective/shaderDoor" );
		shaderBody = Shader.Find( "Reflective/DiffuseMask" );

		// Outside _City, _Track and _Rockingham the object shows the player's own vehicle and
		// paint from Memory, whatever its position.
		if( Application.loadedLevelName != "_City" &&
			Application.loadedLevelName != "_Track" &&
			Application.loadedLevelName != "_Rockingham" )
		{
			VehicleID = Memory.VehicleID;
			PaintID = Memory.PaintID;
		}	
		else if( transform.position.x > 0 && Memory.Lane == "Right" )
		{
			// In a Battle, the first character of BattleSetup names a backup car from 2 to 9, used
			// unless Memory.Class equals that number minus one. With BattleSetup starting "4" and
			// Class 1, backup car 4 is used. With Class 3 this test fails, and since "Battle"
			// matches none of the event names below, the player's own ids are used. Because of the
			// && order, BattleSetup is read only when the sub-screen is Battle.
			if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "2" && Memory.Class != 1 )
			{
				// PlateIDBackupCarN supplies the paint string that goes with VehicleIDBackupCarN.
				VehicleID = Memory.VehicleIDBackupCar2;
				PaintID = Memory.PlateIDBackupCar2;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "3" && Memory.Class != 2  )
			{
				VehicleID = Memory.VehicleIDBackupCar3;
				PaintID = Memory.PlateIDBackupCar3;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "4" && Memory.Class != 3  )
			{
				VehicleID = Memory.VehicleIDBackupCar4;
				PaintID = Memory.PlateIDBackupCar4;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "5" && Memory.Class != 4 )
			{
				VehicleID = Memory.VehicleIDBackupCar5;
				PaintID = Memory.PlateIDBackupCar5;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "6" && Memory.Class != 5 )
			{
				VehicleID = Memory.VehicleIDBackupCar6;
				PaintID = Memory.PlateIDBackupCar6;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "7" && Memory.Class != 6 )
			{
				VehicleID = Memory.VehicleIDBackupCar7;
				PaintID = Memory.PlateIDBackupCar7;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "8" && Memory.Class != 7 )
			{
				VehicleID = Memory.VehicleIDBackupCar8;
				PaintID = Memory.PlateIDBackupCar8;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "9" && Memory.Class != 8 )
			{
				VehicleID = Memory.VehicleIDBackupCar9;
				PaintID = Memory.PlateIDBackupCar9;
			}
            else
            {
                // Outside a Battle, the qualifying or race sub-screen of an event picks a fixed
                // backup car, again skipped when Class equals the car number minus one: x275 uses
                // car 4, Nitrous X car 3, Ultra Street car 2, No Time car 6, ODR car 5, OPM car 7,
                // IPM car 8 and RvW car 9.
                if ((Memory.GameSubScreen == "x275 Qualifying" || Memory.GameSubScreen == "x275 Race") && Memory.Class != 3)
                {
                    VehicleID = Memory.VehicleIDBackupCar4;
                    PaintID = Memory.PlateIDBackupCar4;
                }
                else if ((Memory.GameSubScreen == "Nitrous X Qualifying" || Memory.GameSubScreen == "Nitrous X Race") && Memory.Class != 2)
                {
                    VehicleID = Memory.VehicleIDBackupCar3;
                    PaintID = Memory.PlateIDBackupCar3;
                }
                else if ((Memory.GameSubScreen == "Ultra Street Qualifying" || Memory.GameSubScreen == "Ultra Street Race") && Memory.Class != 1)
                {
                    VehicleID = Memory.VehicleIDBackupCar2;
                    PaintID = Memory.PlateIDBackupCar2;
                }
                else if ((Memory.GameSubScreen == "No Time Qualifying" || Memory.GameSubScreen == "No Time Race") && Memory.Class != 5)
                {
                    VehicleID = Memory.VehicleIDBackupCar6;
                    PaintID = Memory.PlateIDBackupCar6;
                }
                else if ((Memory.GameSubScreen == "ODR Qualifying" || Memory.GameSubScreen == "ODR Race") && Memory.Class != 4)
                {
                    VehicleID = Memory.VehicleIDBackupCar5;
                    PaintID = Memory.PlateIDBackupCar5;
                }
                else if ((Memory.GameSubScreen == "OPM Qualifying" || Memory.GameSubScreen == "OPM Race") && Memory.Class != 6)
                {
                    VehicleID = Memory.VehicleIDBackupCar7;
                    PaintID = Memory.PlateIDBackupCar7;
                }
                else if ((Memory.GameSubScreen == "IPM Qualifying" || Memory.GameSubScreen == "IPM Race") && Memory.Class != 7)
                {
                    VehicleID = Memory.VehicleIDBackupCar8;
                    PaintID = Memory.PlateIDBackupCar8;
                }
                else if ((Memory.GameSubScreen == "RvW Qualifying" || Memory.GameSubScreen == "RvW Race") && Memory.Class != 8)
                {
                    VehicleID = Memory.VehicleIDBackupCar9;
                    PaintID = Memory.PlateIDBackupCar9;
                }
                else
                {
                    // No Battle or event rule applied, which includes an event whose car number
                    // minus one equals Class, so the player's own ids are used.
                    VehicleID = Memory.VehicleID;
                    PaintID = Memory.PaintID;
                }
            }
		}
		else if( transform.position.x < 0 && Memory.Lane == "Left" )
		{
			if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "2" && Memory.Class != 1 )
			{
				VehicleID = Memory.VehicleIDBackupCar2;
				PaintID = Memory.PlateIDBackupCar2;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "3" && Memory.Class != 2  )
			{
				VehicleID = Memory.VehicleIDBackupCar3;
				PaintID = Memory.PlateIDBackupCar3;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "4" && Memory.Class != 3  )
			{
				VehicleID = Memory.VehicleIDBackupCar4;
				PaintID = Memory.PlateIDBackupCar4;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "5" && Memory.Class != 4 )
			{
				VehicleID = Memory.VehicleIDBackupCar5;
				PaintID = Memory.PlateIDBackupCar5;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "6" && Memory.Class != 5 )
			{
				VehicleID = Memory.VehicleIDBackupCar6;
				PaintID = Memory.PlateIDBackupCar6;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "7" && Memory.Class != 6 )
			{
				VehicleID = Memory.VehicleIDBackupCar7;
				PaintID = Memory.PlateIDBackupCar7;
			}          
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "8" && Memory.Class != 7 )
			{
				VehicleID = Memory.VehicleIDBackupCar8;
				PaintID = Memory.PlateIDBackupCar8;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "9" && Memory.Class != 8 )
			{
				VehicleID = Memory.VehicleIDBackupCar9;
				PaintID = Memory.PlateIDBackupCar9;
			}
            else
            {
                // Same event-to-backup-car mapping as the right-lane copy.
                if ((Memory.GameSubScreen == "x275 Qualifying" || Memory.GameSubScreen == "x275 Race") && Memory.Class != 3)
                {
                    VehicleID = Memory.VehicleIDBackupCar4;
                    PaintID = Memory.PlateIDBackupCar4;
                }
                else if ((Memory.GameSubScreen == "Nitrous X Qualifying" || Memory.GameSubScreen == "Nitrous X Race") && Memory.Class != 2)
                {
                    VehicleID = Memory.VehicleIDBackupCar3;
                    PaintID = Memory.PlateIDBackupCar3;
                }
                else if ((Memory.GameSubScreen == "Ultra Street Qualifying" || Memory.GameSubScreen == "Ultra Street Race") && Memory.Class != 1)
                {
                    VehicleID = Memory.VehicleIDBackupCar2;
                    PaintID = Memory.PlateIDBackupCar2;
                }
                else if ((Memory.GameSubScreen == "No Time Qualifying" || Memory.GameSubScreen == "No Time Race") && Memory.Class != 5)
                {
                    VehicleID = Memory.VehicleIDBackupCar6;
                    PaintID = Memory.PlateIDBackupCar6;
                }
                else if ((Memory.GameSubScreen == "ODR Qualifying" || Memory.GameSubScreen == "ODR Race") && Memory.Class != 4)
                {
                    VehicleID = Memory.VehicleIDBackupCar5;
                    PaintID = Memory.PlateIDBackupCar5;
                }
                else if ((Memory.GameSubScreen == "OPM Qualifying" || Memory.GameSubScreen == "OPM Race") && Memory.Class != 6)
                {
                    VehicleID = Memory.VehicleIDBackupCar7;
                    PaintID = Memory.PlateIDBackupCar7;
                }
                else if ((Memory.GameSubScreen == "IPM Qualifying" || Memory.GameSubScreen == "IPM Race") && Memory.Class != 7)
                {
                    VehicleID = Memory.VehicleIDBackupCar8;
                    PaintID = Memory.PlateIDBackupCar8;
                }
                else if ((Memory.GameSubScreen == "RvW Qualifying" || Memory.GameSubScreen == "RvW Race") && Memory.Class != 8)
                {
                    VehicleID = Memory.VehicleIDBackupCar9;
                    PaintID = Memory.PlateIDBackupCar9;
                }
                else
                {
                    // Default to the player's own vehicle and paint.
                    VehicleID = Memory.VehicleID;
                    PaintID = Memory.PaintID;
                }
            }
		}
		else if( transform.position.x < 0 && Memory.Lane == "Right" )
		{
			// The object sits on the side opposite the player's lane, so it shows the competitor's
			// car.
			VehicleID = Memory.CompetitorVehicleID;
			PaintID = Memory.CompetitorPaintID;
		}
		else if( transform.position.x > 0 && Memory.Lane == "Left" )
		{
			// The other crossed pairing, also the competitor.
			VehicleID = Memory.CompetitorVehicleID;
			PaintID = Memory.CompetitorPaintID;
		}

		// The layout needs 181 characters: twelve for the body colour, six decal blocks of 28 (id
		// 2, colours 12, scale X 3, position X 4, scale Y 3, position Y 4) starting at 12, 40, 68,
		// 96, 124 and 152, and the trim digit at 180. A shorter string skips parsing and the
		// initial Paint entirely.
		if (PaintID.Length > 180)
		{
			// Four digits divided by 1000, so "0200" becomes 0.2.
			ColorRed = (float.Parse(PaintID.Substring(0, 4))) / 1000;
			ColorGreen = (float.Parse(PaintID.Substring(4, 4))) / 1000;
			ColorBlue = (float.Parse(PaintID.Substring(8, 4))) / 1000;

			// Two-digit decal id: "07" parses to 7 and "99" to the rust id.
			Lettering1 = int.Parse (PaintID.Substring (12, 2));
			Lettering1Red = (float.Parse (PaintID.Substring (14, 4))) / 1000;
			Lettering1Green 	= (float.Parse (PaintID.Substring (18, 4))) / 1000;
			Lettering1Blue 	= (float.Parse (PaintID.Substring (22, 4))) / 1000;
			// Three digits divided by 100, so "100" is a scale of 1.
			Lettering1ScaleX = (float.Parse (PaintID.Substring (26, 3))) / 100;
			// Position digits are kept unscaled here; only Paint's texture offsets divide them by
			// 1000.
			Lettering1PositionX = (float.Parse (PaintID.Substring (29, 4)));
			Lettering1ScaleY = (float.Parse (PaintID.Substring (33, 3))) / 100;
			Lettering1PositionY = (float.Parse (PaintID.Substring (36, 4)));

			// Second lettering block, 28 characters after the first.
			Lettering2 = int.Parse (PaintID.Substring (40, 2));
			Lettering2Red 	= (float.Parse (PaintID.Substring (42, 4))) / 1000;
			Lettering2Green 	= (float.Parse (PaintID.Substring (46, 4))) / 1000;
			Lettering2Blue 	= (float.Parse (PaintID.Substring (50, 4))) / 1000;
			Lettering2ScaleX = (float.Parse (PaintID.Substring (54, 3))) / 100;
			Lettering2PositionX = (float.Parse (PaintID.Substring (57, 4)));
			Lettering2ScaleY = (float.Parse (PaintID.Substring (61, 3))) / 100;
			Lettering2PositionY = (float.Parse (PaintID.Substring (64, 4)));

			// First scoop block at 68; the second follows at 96.
			Scoop1 = int.Parse (PaintID.Substring (68, 2));
			Scoop1Red 	= (float.Parse (PaintID.Substring (70, 4))) / 1000;
			Scoop1Green 	= (float.Parse (PaintID.Substring (74, 4))) / 1000;
			Scoop1Blue 	= (float.Parse (PaintID.Substring (78, 4))) / 1000;
			Scoop1ScaleX = (float.Parse (PaintID.Substring (82, 3))) / 100;
			Scoop1PositionX = (float.Parse (PaintID.Substring (85, 4)));
			Scoop1ScaleY = (float.Parse (PaintID.Substring (89, 3))) / 100;
			Scoop1PositionY = (float.Parse (PaintID.Substring (92, 4)));

			Scoop2 = int.Parse (PaintID.Substring (96, 2));
			Scoop2Red 	= (float.Parse (PaintID.Substring (98, 4))) / 1000;
			Scoop2Green 	= (float.Parse (PaintID.Substring (102, 4))) / 1000;
			Scoop2Blue 	= (float.Parse (PaintID.Substring (106, 4))) / 1000;
			Scoop2ScaleX = (float.Parse (PaintID.Substring (110, 3))) / 100;
			Scoop2PositionX = (float.Parse (PaintID.Substring (113, 4)));
			Scoop2ScaleY = (float.Parse (PaintID.Substring (117, 3))) / 100;
			Scoop2PositionY = (float.Parse (PaintID.Substring (120, 4)));

			// First wing block at 124; the second follows at 152.
			Wing1 = int.Parse (PaintID.Substring (124, 2));
			Wing1Red 	= (float.Parse (PaintID.Substring (126, 4))) / 1000;
			Wing1Green 	= (float.Parse (PaintID.Substring (130, 4))) / 1000;
			Wing1Blue 	= (float.Parse (PaintID.Substring (134, 4))) / 1000;
			Wing1ScaleX = (float.Parse (PaintID.Substring (138, 3))) / 100;
			Wing1PositionX = (float.Parse (PaintID.Substring (141, 4)));
			Wing1ScaleY = (float.Parse (PaintID.Substring (145, 3))) / 100;
			Wing1PositionY = (float.Parse (PaintID.Substring (148, 4)));

			Wing2 = int.Parse (PaintID.Substring (152, 2));
			Wing2Red 	= (float.Parse (PaintID.Substring (154, 4))) / 1000;
			Wing2Green 	= (float.Parse (PaintID.Substring (158, 4))) / 1000;
			Wing2Blue 	= (float.Parse (PaintID.Substring (162, 4))) / 1000;
			Wing2ScaleX = (float.Parse (PaintID.Substring (166, 3))) / 100;
			Wing2PositionX = (float.Parse (PaintID.Substring (169, 4)));
			Wing2ScaleY = (float.Parse (PaintID.Substring (173, 3))) / 100;
			Wing2PositionY = (float.Parse (PaintID.Substring (176, 4)));

			// Trim is a single digit and the last character read; characters past 180 are ignored
			// here.
			TrimOption = int.Parse (PaintID.Substring (180, 1));

			// Paint resolves the source ids again and reparses them, so with Memory unchanged it
			// overwrites these statics with the same values before applying them.
			Paint();
		}
    }

    #endregion

    #region Update

    /// <summary>
    /// Runs at most one of two repaint paths per frame: an explicit RepaintCar request, which takes
    /// priority, and change detection that compares every public static paint value with this
    /// instance's Old snapshot.
    /// </summary>
    void Update()
    {
		// The request path parses this instance's cached PaintID into the statics, so static
		// values edited but not yet written into a string are replaced for this car.
		if (RepaintCar && PaintID.Length > 180)
		{
			// Same fixed offsets as Start: body colour in the first twelve characters, then the
			// six decal blocks and the trim digit.
			ColorRed = (float.Parse (PaintID.Substring (0, 4))) / 1000;
			ColorGreen = (float.Parse (PaintID.Substring (4, 4))) / 1000;
			ColorBlue = (float.Parse (PaintID.Substring (8, 4))) / 1000;

			Lettering1 = int.Parse (PaintID.Substring (12, 2));
			Lettering1Red = (float.Parse (PaintID.Substring (14, 4))) / 1000;
			Lettering1Green 	= (float.Parse (PaintID.Substring (18, 4))) / 1000;
			Lettering1Blue 	= (float.Parse (PaintID.Substring (22, 4))) / 1000;
			Lettering1ScaleX = (float.Parse (PaintID.Substring (26, 3))) / 100;
			Lettering1PositionX = (float.Parse (PaintID.Substring (29, 4)));
			Lettering1ScaleY = (float.Parse (PaintID.Substring (33, 3))) / 100;
			Lettering1PositionY = (float.Parse (PaintID.Substring (36, 4)));

			Lettering2 = int.Parse (PaintID.Substring (40, 2));
			Lettering2Red 	= (float.Parse (PaintID.Substring (42, 4))) / 1000;
			Lettering2Green 	= (float.Parse (PaintID.Substring (46, 4))) / 1000;
			Lettering2Blue 	= (float.Parse (PaintID.Substring (50, 4))) / 1000;
			Lettering2ScaleX = (float.Parse (PaintID.Substring (54, 3))) / 100;
			Lettering2PositionX = (float.Parse (PaintID.Substring (57, 4)));
			Lettering2ScaleY = (float.Parse (PaintID.Substring (61, 3))) / 100;
			Lettering2PositionY = (float.Parse (PaintID.Substring (64, 4)));

			Scoop1 = int.Parse (PaintID.Substring (68, 2));
			Scoop1Red 	= (float.Parse (PaintID.Substring (70, 4))) / 1000;
			Scoop1Green 	= (float.Parse (PaintID.Substring (74, 4))) / 1000;
			Scoop1Blue 	= (float.Parse (PaintID.Substring (78, 4))) / 1000;
			Scoop1ScaleX = (float.Parse (PaintID.Substring (82, 3))) / 100;
			Scoop1PositionX = (float.Parse (PaintID.Substring (85, 4)));
			Scoop1ScaleY = (float.Parse (PaintID.Substring (89, 3))) / 100;
			Scoop1PositionY = (float.Parse (PaintID.Substring (92, 4)));

			Scoop2 = int.Parse (PaintID.Substring (96, 2));
			Scoop2Red 	= (float.Parse (PaintID.Substring (98, 4))) / 1000;
			Scoop2Green 	= (float.Parse (PaintID.Substring (102, 4))) / 1000;
			Scoop2Blue 	= (float.Parse (PaintID.Substring (106, 4))) / 1000;
			Scoop2ScaleX = (float.Parse (PaintID.Substring (110, 3))) / 100;
			Scoop2PositionX = (float.Parse (PaintID.Substring (113, 4)));
			Scoop2ScaleY = (float.Parse (PaintID.Substring (117, 3))) / 100;
			Scoop2PositionY = (float.Parse (PaintID.Substring (120, 4)));

			Wing1 = int.Parse (PaintID.Substring (124, 2));
			Wing1Red 	= (float.Parse (PaintID.Substring (126, 4))) / 1000;
			Wing1Green 	= (float.Parse (PaintID.Substring (130, 4))) / 1000;
			Wing1Blue 	= (float.Parse (PaintID.Substring (134, 4))) / 1000;
			Wing1ScaleX = (float.Parse (PaintID.Substring (138, 3))) / 100;
			Wing1PositionX = (float.Parse (PaintID.Substring (141, 4)));
			Wing1ScaleY = (float.Parse (PaintID.Substring (145, 3))) / 100;
			Wing1PositionY = (float.Parse (PaintID.Substring (148, 4)));

			Wing2 = int.Parse (PaintID.Substring (152, 2));
			Wing2Red 	= (float.Parse (PaintID.Substring (154, 4))) / 1000;
			Wing2Green 	= (float.Parse (PaintID.Substring (158, 4))) / 1000;
			Wing2Blue 	= (float.Parse (PaintID.Substring (162, 4))) / 1000;
			Wing2ScaleX = (float.Parse (PaintID.Substring (166, 3))) / 100;
			Wing2PositionX = (float.Parse (PaintID.Substring (169, 4)));
			Wing2ScaleY = (float.Parse (PaintID.Substring (173, 3))) / 100;
			Wing2PositionY = (float.Parse (PaintID.Substring (176, 4)));

			TrimOption = int.Parse (PaintID.Substring (180, 1));

			// Paint re-reads the source strings from Memory, so a request made after Memory's
			// strings changed shows the new paint.
			Paint();

			// Every PaintCar instance reads the same static flag, so it is cleared once each of
			// them has repainted for the request.
			if (++RepaintCount >= FindObjectsOfType<PaintCar>().Length)
			{
				RepaintCar = false;
				RepaintCount = 0;
			}

			// Recording the snapshot after the repaint keeps the change path from firing next
			// frame for these same values.
			ColorRedOld = ColorRed;
			ColorGreenOld = ColorGreen;
			ColorBlueOld = ColorBlue;

			Lettering1RedOld = Lettering1Red;
			Lettering1GreenOld = Lettering1Green;
			Lettering1BlueOld = Lettering1Blue;
			Lettering1Old = Lettering1;
			Lettering1PositionXOld = Lettering1PositionX;
			Lettering1ScaleXOld = Lettering1ScaleX;
			Lettering1PositionYOld = Lettering1PositionY;
			Lettering1ScaleYOld = Lettering1ScaleY;

			Lettering2RedOld = Lettering2Red;
			Lettering2GreenOld = Lettering2Green;
			Lettering2BlueOld = Lettering2Blue;
			Lettering2Old = Lettering2;
			Lettering2PositionXOld = Lettering2PositionX;
			Lettering2ScaleXOld = Lettering2ScaleX;
			Lettering2PositionYOld = Lettering2PositionY;
			Lettering2ScaleYOld = Lettering2ScaleY;

			Scoop1RedOld = Scoop1Red;
			Scoop1GreenOld = Scoop1Green;
			Scoop1BlueOld = Scoop1Blue;
			Scoop1Old = Scoop1;
			Scoop1PositionXOld = Scoop1PositionX;
			Scoop1ScaleXOld = Scoop1ScaleX;
			Scoop1PositionYOld = Scoop1PositionY;
			Scoop1ScaleYOld = Scoop1ScaleY;		

			Scoop2RedOld = Scoop2Red;
			Scoop2GreenOld = Scoop2Green;
			Scoop2BlueOld = Scoop2Blue;
			Scoop2Old = Scoop2;
			Scoop2PositionXOld = Scoop2PositionX;
			Scoop2ScaleXOld = Scoop2ScaleX;
			Scoop2PositionYOld = Scoop2PositionY;
			Scoop2ScaleYOld = Scoop2ScaleY;

			Wing1RedOld = Wing1Red;
			Wing1GreenOld = Wing1Green;
			Wing1BlueOld = Wing1Blue;
			Wing1Old = Wing1;
			Wing1PositionXOld = Wing1PositionX;
			Wing1ScaleXOld = Wing1ScaleX;
			Wing1PositionYOld = Wing1PositionY;
			Wing1ScaleYOld = Wing1ScaleY;

			Wing2RedOld = Wing2Red;
			Wing2GreenOld = Wing2Green;
			Wing2BlueOld = Wing2Blue;
			Wing2Old = Wing2;
			Wing2PositionXOld = Wing2PositionX;
			Wing2ScaleXOld = Wing2ScaleX;
			Wing2PositionYOld = Wing2PositionY;
			Wing2ScaleYOld = Wing2ScaleY;

			// TrimOptionOld is static, so this also updates the value every other instance
			// compares against.
			TrimOptionOld = TrimOption;
		}

		else if(ColorRed != ColorRedOld || 
			ColorGreen != ColorGreenOld || 
			ColorBlue != ColorBlueOld || 
			
			Lettering1 != Lettering1Old || 
			Lettering1Red != Lettering1RedOld || 
			Lettering1Green != Lettering1GreenOld || 
			Lettering1Blue != Lettering1BlueOld ||
			Lettering1PositionY != Lettering1PositionYOld ||
			Lettering1ScaleY != Lettering1ScaleYOld ||
                                        
			Lettering2 != Lettering2Old || 
			Lettering2Red != Lettering2RedOld || 
			Lettering2Green != Lettering2GreenOld || 
			Lettering2Blue != Lettering2BlueOld ||
			Lettering2PositionY != Lettering2PositionYOld ||
			Lettering2ScaleY != Lettering2ScaleYOld ||
                                        
			Scoop1 != Scoop1Old || 
			Scoop1Red != Scoop1RedOld || 
			Scoop1Green != Scoop1GreenOld || 
			Scoop1Blue != Scoop1BlueOld ||
			Scoop1PositionY != Scoop1PositionYOld ||
			Scoop1ScaleY != Scoop1ScaleYOld ||
			
								
			Scoop2 != Scoop2Old || 
			Scoop2Red != Scoop2RedOld || 
			Scoop2Green != Scoop2GreenOld || 
			Scoop2Blue != Scoop2BlueOld ||
			Scoop2PositionY != Scoop2PositionYOld ||
			Scoop2ScaleY != Scoop2ScaleYOld ||
                                        
			Wing1 != Wing1Old || 
			Wing1Red != Wing1RedOld || 
			Wing1Green != Wing1GreenOld || 
			Wing1Blue != Wing1BlueOld ||
			Wing1PositionY != Wing1PositionYOld ||
			Wing1ScaleY != Wing1ScaleYOld ||
                                        
			Wing2 != Wing2Old || 
			Wing2Red != Wing2RedOld || 
			Wing2Green != Wing2GreenOld || 
			Wing2Blue != Wing2BlueOld ||
			Wing2PositionY != Wing2PositionYOld ||
			Wing2ScaleY != Wing2ScaleYOld ||
		
			TrimOption != TrimOptionOld ||

			Lettering1PositionX != Lettering1PositionXOld ||
			Lettering1ScaleX != Lettering1ScaleXOld ||
			
			Lettering2PositionX != Lettering2PositionXOld ||
			Lettering2ScaleX != Lettering2ScaleXOld ||
			
			Scoop1PositionX != Scoop1PositionXOld ||
			Scoop1ScaleX != Scoop1ScaleXOld ||
			
			Scoop2PositionX != Scoop2PositionXOld ||
			Scoop2ScaleX != Scoop2ScaleXOld ||
			
			Wing1PositionX != Wing1PositionXOld ||
			Wing1ScaleX != Wing1ScaleXOld ||
			
			Wing2PositionX != Wing2PositionXOld ||
			Wing2ScaleX != Wing2ScaleXOld 

						)
						
        { 
                // The change path runs its body only outside _City, _Track and _Rockingham. Inside
                // those levels the whole body is skipped, including Paint and the snapshot
                // refresh.
                if(Application.loadedLevelName != "_City" &&
                        Application.loadedLevelName != "_Track" &&
                        Application.loadedLevelName != "_Rockingham")
                {
			// With rust id 99 chosen on a vehicle whose character 35 is not "0", all six decal ids
			// are set to 0 and their scales and positions are reloaded from the cached PaintID.
			// Scale or position edits made since that string was built are dropped, while colours
			// keep their edited values.
			if (Lettering1 == 99 && VehicleID.Substring (35, 1) != "0")
			{
				// The cleared ids are then written into Memory.PaintID below, so the rust choice
				// does not survive in the saved string.
				Lettering1 = 0;
				Lettering1ScaleX = (float.Parse (PaintID.Substring (26, 3))) / 100;
				Lettering1PositionX = (float.Parse (PaintID.Substring (29, 4)));
				Lettering1ScaleY = (float.Parse (PaintID.Substring (33, 3))) / 100;
				Lettering1PositionY = (float.Parse (PaintID.Substring (36, 4)));

				Lettering2 = 0;
				Lettering2ScaleX = (float.Parse (PaintID.Substring (54, 3))) / 100;
				Lettering2PositionX = (float.Parse (PaintID.Substring (57, 4)));
				Lettering2ScaleY = (float.Parse (PaintID.Substring (61, 3))) / 100;
				Lettering2PositionY = (float.Parse (PaintID.Substring (64, 4)));

				Wing1 = 0;
				Wing1ScaleX = (float.Parse (PaintID.Substring (138, 3))) / 100;
				Wing1PositionX = (float.Parse (PaintID.Substring (141, 4)));
				Wing1ScaleY = (float.Parse (PaintID.Substring (145, 3))) / 100;
				Wing1PositionY = (float.Parse (PaintID.Substring (148, 4)));

				Wing2 = 0;
				Wing2ScaleX = (float.Parse (PaintID.Substring (166, 3))) / 100;
				Wing2PositionX = (float.Parse (PaintID.Substring (169, 4)));
				Wing2ScaleY = (float.Parse (PaintID.Substring (173, 3))) / 100;
				Wing2PositionY = (float.Parse (PaintID.Substring (176, 4)));

				Scoop1 = 0;
				Scoop1ScaleX = (float.Parse (PaintID.Substring (82, 3))) / 100;
				Scoop1PositionX = (float.Parse (PaintID.Substring (85, 4)));
				Scoop1ScaleY = (float.Parse (PaintID.Substring (89, 3))) / 100;
				Scoop1PositionY = (float.Parse (PaintID.Substring (92, 4)));

				Scoop2 = 0;
				Scoop2ScaleX = (float.Parse (PaintID.Substring (110, 3))) / 100;
				Scoop2PositionX = (float.Parse (PaintID.Substring (113, 4)));
				Scoop2ScaleY = (float.Parse (PaintID.Substring (117, 3))) / 100;
				Scoop2PositionY = (float.Parse (PaintID.Substring (120, 4)));
			}

                        if(Application.loadedLevelName != "_City" &&
                                Application.loadedLevelName != "_Track" &&
                                Application.loadedLevelName != "_Rockingham")
                        {
                                // Rebuilds Memory.PaintID from the current statics in the layout
                                // Start and Paint parse. The custom formats round to whole
                                // numbers: a colour of 0.2 becomes "0200", a scale of 1.5 becomes
                                // "150" and a position of 250 stays "0250". Each value must fit
                                // its width (colour times 1000 below 10000, scale below 10,
                                // position 0 to 9999, id 0 to 99, trim 0 to 9), or later fields
                                // shift and reparsing reads the wrong digits.
                                Memory.PaintID = 
                                        (ColorRed * 1000).ToString( "0000" ) +
                                        (ColorGreen * 1000).ToString( "0000" ) +
                                        (ColorBlue * 1000).ToString( "0000" ) +

                                        Lettering1.ToString( "00" ) +
                                        (Lettering1Red * 1000).ToString( "0000" ) + 
                                        (Lettering1Green * 1000).ToString( "0000" ) + 
                                        (Lettering1Blue * 1000).ToString( "0000" ) + 
                                        (Lettering1ScaleX * 100).ToString( "000" ) + 
                                        Lettering1PositionX.ToString( "0000" ) + 
                                        (Lettering1ScaleY * 100).ToString( "000" ) + 
                                        Lettering1PositionY.ToString( "0000" ) + 
                                                
                                       Lettering2.ToString( "00" ) +
                                        (Lettering2Red * 1000).ToString( "0000" ) + 
                                        (Lettering2Green * 1000).ToString( "0000" ) + 
                                        (Lettering2Blue * 1000).ToString( "0000" ) + 
                                        (Lettering2ScaleX * 100).ToString( "000" ) + 
                                        Lettering2PositionX.ToString( "0000" ) + 
                                        (Lettering2ScaleY * 100).ToString( "000" ) + 
                                        Lettering2PositionY.ToString( "0000" ) + 
                                                
                                        Scoop1.ToString( "00" ) +
                                        (Scoop1Red * 1000).ToString( "0000" ) +
                                        (Scoop1Green * 1000).ToString( "0000" ) +
                                        (Scoop1Blue * 1000).ToString( "0000" ) + 
                                        (Scoop1ScaleX * 100).ToString( "000" ) + 
                                        Scoop1PositionX.ToString( "0000" ) +
                                        (Scoop1ScaleY * 100).ToString( "000" ) +
                                        Scoop1PositionY.ToString( "0000" ) + 

                                        Scoop2.ToString( "00" ) + 
                                        (Scoop2Red * 1000).ToString( "0000" ) +
                                        (Scoop2Green * 1000).ToString( "0000" ) +
                                        (Scoop2Blue * 1000).ToString( "0000" ) + 
                                        (Scoop2ScaleX * 100).ToString( "000" ) + 
                                        Scoop2PositionX.ToString( "0000" ) +
                                        (Scoop2ScaleY * 100).ToString( "000" ) +
                                        Scoop2PositionY.ToString( "0000" ) + 

                                        Wing1.ToString( "00" ) + 
                                        (Wing1Red * 1000).ToString( "0000" ) +
                                        (Wing1Green * 1000).ToString( "0000" ) +
                                        (Wing1Blue * 1000).ToString( "0000" ) + 
                                        (Wing1ScaleX * 100).ToString( "000" ) + 
                                        Wing1PositionX.ToString( "0000" ) +
                                        (Wing1ScaleY * 100).ToString( "000" ) +
                                        Wing1PositionY.ToString( "0000" ) + 

                                        Wing2.ToString( "00" ) + 
                                        (Wing2Red * 1000).ToString( "0000" ) +
                                        (Wing2Green * 1000).ToString( "0000" ) +
                                        (Wing2Blue * 1000).ToString( "0000" ) + 
                                        (Wing2ScaleX * 100).ToString( "000" ) + 
                                        Wing2PositionX.ToString( "0000" ) +
                                        (Wing2ScaleY * 100).ToString( "000" ) +
                                        Wing2PositionY.ToString( "0000" ) +

                                        TrimOption.ToString();

                                // Paint reads this same string back from Memory and takes texture
                                // offsets and scales from its digits rather than from the statics.
                                PaintID = Memory.PaintID;
                        }
                        else
                        {
                                if(transform.position.x > 0 && Memory.Lane == "Right")
                                {
                                        if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "2" && Memory.Class != 1)
                                                PaintID = Memory.PlateIDBackupCar2;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "3" && Memory.Class != 2 )
                                                PaintID = Memory.PlateIDBackupCar3;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "4" && Memory.Class != 3 )
                                                PaintID = Memory.PlateIDBackupCar4;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "5" && Memory.Class != 4 )
                                                PaintID = Memory.PlateIDBackupCar5;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "6" && Memory.Class != 5 )
                                                PaintID = Memory.PlateIDBackupCar6;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "7" && Memory.Class != 6 )
                                                PaintID = Memory.PlateIDBackupCar7;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "8" && Memory.Class != 7 )
                                                PaintID = Memory.PlateIDBackupCar8;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "9" && Memory.Class != 8 )
                                                PaintID = Memory.PlateIDBackupCar9;
                                        else
										{
			   							if((Memory.GameSubScreen == "x275 Qualifying" || Memory.GameSubScreen == "x275 Race") && Memory.Class != 3)
                                                PaintID = Memory.PlateIDBackupCar4;
                                            else if((Memory.GameSubScreen == "Nitrous X Qualifying" || Memory.GameSubScreen == "Nitrous X Race") && Memory.Class != 2)
                                                PaintID = Memory.PlateIDBackupCar3;
                                            else if((Memory.GameSubScreen == "Ultra Street Qualifying" || Memory.GameSubScreen == "Ultra Street Race") && Memory.Class != 1)
                                                PaintID = Memory.PlateIDBackupCar2;
                                            else if((Memory.GameSubScreen == "No Time Qualifying" || Memory.GameSubScreen == "No Time Race") && Memory.Class != 5)
                                                PaintID = Memory.PlateIDBackupCar6;
                                            else if((Memory.GameSubScreen == "ODR Qualifying" || Memory.GameSubScreen == "ODR Race") && Memory.Class != 4)
                                                PaintID = Memory.PlateIDBackupCar5;
                                            else if((Memory.GameSubScreen == "OPM Qualifying" || Memory.GameSubScreen == "OPM Race") && Memory.Class != 6)
                                                PaintID = Memory.PlateIDBackupCar7;
                                            else if((Memory.GameSubScreen == "IPM Qualifying" || Memory.GameSubScreen == "IPM Race") && Memory.Class != 7)
                                                PaintID = Memory.PlateIDBackupCar8;
                                            else if((Memory.GameSubScreen == "RvW Qualifying" || Memory.GameSubScreen == "RvW Race") && Memory.Class != 8)
                                                PaintID = Memory.PlateIDBackupCar9;
                                            else
                                                PaintID = Memory.PaintID;
                                        }
                                }
                                else if(transform.position.x < 0 && Memory.Lane == "Left")
                                {
                                        if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "2" && Memory.Class != 1)
                                                PaintID = Memory.PlateIDBackupCar2;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "3" && Memory.Class != 2 )
                                                PaintID = Memory.PlateIDBackupCar3;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "4" && Memory.Class != 3 )
                                                PaintID = Memory.PlateIDBackupCar4;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "5" && Memory.Class != 4 )
                                                PaintID = Memory.PlateIDBackupCar5;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "6" && Memory.Class != 5 )
                                                PaintID = Memory.PlateIDBackupCar6;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "7" && Memory.Class != 6 )
                                                PaintID = Memory.PlateIDBackupCar7;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "8" && Memory.Class != 7 )
                                                PaintID = Memory.PlateIDBackupCar8;
                                        else if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "9" && Memory.Class != 8 )
                                                PaintID = Memory.PlateIDBackupCar9;
                                        else
										{
			   							if((Memory.GameSubScreen == "x275 Qualifying" || Memory.GameSubScreen == "x275 Race") && Memory.Class != 3)
                                                PaintID = Memory.PlateIDBackupCar4;
                                            else if((Memory.GameSubScreen == "Nitrous X Qualifying" || Memory.GameSubScreen == "Nitrous X Race") && Memory.Class != 2)
                                                PaintID = Memory.PlateIDBackupCar3;
                                            else if((Memory.GameSubScreen == "Ultra Street Qualifying" || Memory.GameSubScreen == "Ultra Street Race") && Memory.Class != 1)
                                                PaintID = Memory.PlateIDBackupCar2;
                                            else if((Memory.GameSubScreen == "No Time Qualifying" || Memory.GameSubScreen == "No Time Race") && Memory.Class != 5)
                                                PaintID = Memory.PlateIDBackupCar6;
                                            else if((Memory.GameSubScreen == "ODR Qualifying" || Memory.GameSubScreen == "ODR Race") && Memory.Class != 4)
                                                PaintID = Memory.PlateIDBackupCar5;
                                            else if((Memory.GameSubScreen == "OPM Qualifying" || Memory.GameSubScreen == "OPM Race") && Memory.Class != 6)
                                                PaintID = Memory.PlateIDBackupCar7;
                                            else if((Memory.GameSubScreen == "IPM Qualifying" || Memory.GameSubScreen == "IPM Race") && Memory.Class != 7)
                                                PaintID = Memory.PlateIDBackupCar8;
                                            else if((Memory.GameSubScreen == "RvW Qualifying" || Memory.GameSubScreen == "RvW Race") && Memory.Class != 8)
                                                PaintID = Memory.PlateIDBackupCar9;
                                            else
                                                PaintID = Memory.PaintID;
                                        }
                                }
                                else if(transform.position.x < 0 && Memory.Lane == "Right")
                                {
                                        PaintID = Memory.CompetitorPaintID;
                                }
                                else if(transform.position.x > 0 && Memory.Lane == "Left")
                                {
                                        PaintID = Memory.CompetitorPaintID;
                                }

			}

			// Paint reparses the string just built, which rounds the statics to what the string
			// can hold: a scale of 1.234 is written as "123" and comes back as 1.23.
			Paint();

			// The snapshot is taken after Paint, from the reparsed values, so next frame's
			// comparison sees no difference unless the statics change again.
			ColorRedOld = ColorRed;
			ColorGreenOld = ColorGreen;
			ColorBlueOld = ColorBlue;

			Lettering1RedOld = Lettering1Red;
			Lettering1GreenOld = Lettering1Green;
			Lettering1BlueOld = Lettering1Blue;
			Lettering1Old = Lettering1;
			Lettering1PositionXOld = Lettering1PositionX;
			Lettering1ScaleXOld = Lettering1ScaleX;
			Lettering1PositionYOld = Lettering1PositionY;
			Lettering1ScaleYOld = Lettering1ScaleY;

			Lettering2RedOld = Lettering2Red;
			Lettering2GreenOld = Lettering2Green;
			Lettering2BlueOld = Lettering2Blue;
			Lettering2Old = Lettering2;
			Lettering2PositionXOld = Lettering2PositionX;
			Lettering2ScaleXOld = Lettering2ScaleX;
			Lettering2PositionYOld = Lettering2PositionY;
			Lettering2ScaleYOld = Lettering2ScaleY;

			Wing1RedOld = Wing1Red;
			Wing1GreenOld = Wing1Green;
			Wing1BlueOld = Wing1Blue;
			Wing1Old = Wing1;
			Wing1PositionXOld = Wing1PositionX;
			Wing1ScaleXOld = Wing1ScaleX;
			Wing1PositionYOld = Wing1PositionY;
			Wing1ScaleYOld = Wing1ScaleY;

			Wing2RedOld = Wing2Red;
			Wing2GreenOld = Wing2Green;
			Wing2BlueOld = Wing2Blue;
			Wing2Old = Wing2;
			Wing2PositionXOld = Wing2PositionX;
			Wing2ScaleXOld = Wing2ScaleX;
			Wing2PositionYOld = Wing2PositionY;
			Wing2ScaleYOld = Wing2ScaleY;

			Scoop1RedOld = Scoop1Red;
			Scoop1GreenOld = Scoop1Green;
			Scoop1BlueOld = Scoop1Blue;
			Scoop1Old = Scoop1;
			Scoop1PositionXOld = Scoop1PositionX;
			Scoop1ScaleXOld = Scoop1ScaleX;
			Scoop1PositionYOld = Scoop1PositionY;
			Scoop1ScaleYOld = Scoop1ScaleY;		

			Scoop2RedOld = Scoop2Red;
			Scoop2GreenOld = Scoop2Green;
			Scoop2BlueOld = Scoop2Blue;
			Scoop2Old = Scoop2;
			Scoop2PositionXOld = Scoop2PositionX;
			Scoop2ScaleXOld = Scoop2ScaleX;
			Scoop2PositionYOld = Scoop2PositionY;
			Scoop2ScaleYOld = Scoop2ScaleY;

			// Also refreshes the shared trim snapshot used by every instance.
			TrimOptionOld = TrimOption;

			// Reaching this path with RepaintCar set means this instance's PaintID was too short
			// for the request path. Clearing the flag here ends that request without resetting
			// RepaintCount.
			RepaintCar = false;
                }                   
        }
    }

    #endregion

    #region Paint

    /// <summary>
    /// Re-resolves whose car to show, reparses the paint string into the statics, refreshes decal
    /// textures whose ids are zero or changed, and writes the results into the materials of child
    /// renderers tagged Paint, Murdered, Scoop or Wing. It does not record the Old snapshot: the
    /// two Update paths do that after calling it, and Start does not.
    /// </summary>
    private void Paint()
    {
		// A full garbage collection runs before and after each repaint, so every Paint call pays
		// for two collections.
		System.GC.Collect();

		// Same source selection as Start, repeated so that changes in Memory since the last call,
		// such as a Memory.PaintID just rebuilt by Update, are picked up.
		if( Application.loadedLevelName != "_City" &&
			Application.loadedLevelName != "_Track" &&
			Application.loadedLevelName != "_Rockingham" )
		{
			VehicleID = Memory.VehicleID;
			PaintID = Memory.PaintID;
		}	
		else if( transform.position.x > 0 && Memory.Lane == "Right" )
		{
			// Battle backup-car rule, identical to Start's: the BattleSetup digit chooses the car
			// unless Class equals that digit minus one.
			if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "2" && Memory.Class != 1 )
			{
				VehicleID = Memory.VehicleIDBackupCar2;
				PaintID = Memory.PlateIDBackupCar2;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "3" && Memory.Class != 2  )
			{
				VehicleID = Memory.VehicleIDBackupCar3;
				PaintID = Memory.PlateIDBackupCar3;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "4" && Memory.Class != 3  )
			{
				VehicleID = Memory.VehicleIDBackupCar4;
				PaintID = Memory.PlateIDBackupCar4;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "5" && Memory.Class != 4 )
			{
				VehicleID = Memory.VehicleIDBackupCar5;
				PaintID = Memory.PlateIDBackupCar5;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "6" && Memory.Class != 5 )
			{
				VehicleID = Memory.VehicleIDBackupCar6;
				PaintID = Memory.PlateIDBackupCar6;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "7" && Memory.Class != 6 )
			{
				VehicleID = Memory.VehicleIDBackupCar7;
				PaintID = Memory.PlateIDBackupCar7;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "8" && Memory.Class != 7 )
			{
				VehicleID = Memory.VehicleIDBackupCar8;
				PaintID = Memory.PlateIDBackupCar8;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "9" && Memory.Class != 8 )
			{
				VehicleID = Memory.VehicleIDBackupCar9;
				PaintID = Memory.PlateIDBackupCar9;
			}
			else
			{
			   // Event-to-backup-car rule, identical to Start's.
			   if((Memory.GameSubScreen == "x275 Qualifying" || Memory.GameSubScreen == "x275 Race") && Memory.Class != 3)
			   {
					VehicleID = Memory.VehicleIDBackupCar4;
					PaintID = Memory.PlateIDBackupCar4;
			   }
				else if((Memory.GameSubScreen == "Nitrous X Qualifying" || Memory.GameSubScreen == "Nitrous X Race") && Memory.Class != 2)
				{
					 VehicleID = Memory.VehicleIDBackupCar3;
					PaintID = Memory.PlateIDBackupCar3;
				}
				else if((Memory.GameSubScreen == "Ultra Street Qualifying" || Memory.GameSubScreen == "Ultra Street Race") && Memory.Class != 1)
				{
					VehicleID = Memory.VehicleIDBackupCar2;
					PaintID = Memory.PlateIDBackupCar2;
				}
				else if((Memory.GameSubScreen == "No Time Qualifying" || Memory.GameSubScreen == "No Time Race") && Memory.Class != 5)
				{
					VehicleID = Memory.VehicleIDBackupCar6;
					PaintID = Memory.PlateIDBackupCar6;
				}
				else if((Memory.GameSubScreen == "ODR Qualifying" || Memory.GameSubScreen == "ODR Race") && Memory.Class != 4)
				{
					VehicleID = Memory.VehicleIDBackupCar5;
					PaintID = Memory.PlateIDBackupCar5;
				}
				else if((Memory.GameSubScreen == "OPM Qualifying" || Memory.GameSubScreen == "OPM Race") && Memory.Class != 6)
				{
					VehicleID = Memory.VehicleIDBackupCar7;
					PaintID = Memory.PlateIDBackupCar7;
				}
				else if((Memory.GameSubScreen == "IPM Qualifying" || Memory.GameSubScreen == "IPM Race") && Memory.Class != 7)
				{
					VehicleID = Memory.VehicleIDBackupCar8;
					PaintID = Memory.PlateIDBackupCar8;
				}
				else if((Memory.GameSubScreen == "RvW Qualifying" || Memory.GameSubScreen == "RvW Race") && Memory.Class != 8)
				{
					VehicleID = Memory.VehicleIDBackupCar9;
					PaintID = Memory.PlateIDBackupCar9;
				}
				else
				{
					// No rule matched, so the player's own ids are used.
					VehicleID = Memory.VehicleID;
					PaintID = Memory.PaintID;
				}
			}
		}
		else if( transform.position.x < 0 && Memory.Lane == "Left" )
		{
			// Left-lane copy of the same rules.
			if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "2" && Memory.Class != 1 )
			{
				VehicleID = Memory.VehicleIDBackupCar2;
				PaintID = Memory.PlateIDBackupCar2;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "3" && Memory.Class != 2  )
			{
				VehicleID = Memory.VehicleIDBackupCar3;
				PaintID = Memory.PlateIDBackupCar3;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "4" && Memory.Class != 3  )
			{
				VehicleID = Memory.VehicleIDBackupCar4;
				PaintID = Memory.PlateIDBackupCar4;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "5" && Memory.Class != 4 )
			{
				VehicleID = Memory.VehicleIDBackupCar5;
				PaintID = Memory.PlateIDBackupCar5;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "6" && Memory.Class != 5 )
			{
				VehicleID = Memory.VehicleIDBackupCar6;
				PaintID = Memory.PlateIDBackupCar6;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "7" && Memory.Class != 6 )
			{
				VehicleID = Memory.VehicleIDBackupCar7;
				PaintID = Memory.PlateIDBackupCar7;
			}          
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "8" && Memory.Class != 7 )
			{
				VehicleID = Memory.VehicleIDBackupCar8;
				PaintID = Memory.PlateIDBackupCar8;
			}
			else if( Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring( 0, 1 ) == "9" && Memory.Class != 8 )
			{
				VehicleID = Memory.VehicleIDBackupCar9;
				PaintID = Memory.PlateIDBackupCar9;
			}
            else
            {
				// Same event mapping as the right-lane copy above.
				if((Memory.GameSubScreen == "x275 Qualifying" || Memory.GameSubScreen == "x275 Race") && Memory.Class != 3)
                {
					VehicleID = Memory.VehicleIDBackupCar4;
					PaintID = Memory.PlateIDBackupCar4;
                }
				else if((Memory.GameSubScreen == "Nitrous X Qualifying" || Memory.GameSubScreen == "Nitrous X Race") && Memory.Class != 2)
                {
					 VehicleID = Memory.VehicleIDBackupCar3;
					PaintID = Memory.PlateIDBackupCar3;
                }
                else if((Memory.GameSubScreen == "Ultra Street Qualifying" || Memory.GameSubScreen == "Ultra Street Race") && Memory.Class != 1)
                {
					VehicleID = Memory.VehicleIDBackupCar2;
					PaintID = Memory.PlateIDBackupCar2;
                }
                else if((Memory.GameSubScreen == "No Time Qualifying" || Memory.GameSubScreen == "No Time Race") && Memory.Class != 5)
                {
					VehicleID = Memory.VehicleIDBackupCar6;
					PaintID = Memory.PlateIDBackupCar6;
                }
                else if((Memory.GameSubScreen == "ODR Qualifying" || Memory.GameSubScreen == "ODR Race") && Memory.Class != 4)
                {
					VehicleID = Memory.VehicleIDBackupCar5;
					PaintID = Memory.PlateIDBackupCar5;
                }
                else if((Memory.GameSubScreen == "OPM Qualifying" || Memory.GameSubScreen == "OPM Race") && Memory.Class != 6)
                {
					VehicleID = Memory.VehicleIDBackupCar7;
					PaintID = Memory.PlateIDBackupCar7;
                }
                else if((Memory.GameSubScreen == "IPM Qualifying" || Memory.GameSubScreen == "IPM Race") && Memory.Class != 7)
                {
					VehicleID = Memory.VehicleIDBackupCar8;
					PaintID = Memory.PlateIDBackupCar8;
                }
                else if((Memory.GameSubScreen == "RvW Qualifying" || Memory.GameSubScreen == "RvW Race") && Memory.Class != 8)
                {
					VehicleID = Memory.VehicleIDBackupCar9;
					PaintID = Memory.PlateIDBackupCar9;
                }
                else
                {
                    // Default to the player's own ids.
                    VehicleID = Memory.VehicleID;
                    PaintID = Memory.PaintID;
                }
            }
		}
		else if( transform.position.x < 0 && Memory.Lane == "Right" )
		{
			// Opposite side of the player's lane, so the competitor's ids are used.
			VehicleID = Memory.CompetitorVehicleID;
			PaintID = Memory.CompetitorPaintID;
		}
		else if( transform.position.x > 0 && Memory.Lane == "Left" )
		{
			VehicleID = Memory.CompetitorVehicleID;
			// Other crossed pairing, also the competitor.
			PaintID = Memory.CompetitorPaintID;
		}

        // Everything after this check, including the renderer updates, runs only for a paint
        // string longer than 180 characters; a shorter one leaves textures and materials as they
        // were.
        if (PaintID.Length > 180)
        {
			// Same fixed-offset parse as Start and the RepaintCar path.
			ColorRed = (float.Parse (PaintID.Substring (0, 4))) / 1000;
			ColorGreen = (float.Parse (PaintID.Substring (4, 4))) / 1000;
			ColorBlue = (float.Parse (PaintID.Substring (8, 4))) / 1000;

			// Decal ids drive the texture choices below; the parsed scales and positions are not
			// used by the materials, which take them from the string's digits.
			Lettering1 = int.Parse (PaintID.Substring (12, 2));
			Lettering1Red = (float.Parse (PaintID.Substring (14, 4))) / 1000;
			Lettering1Green 	= (float.Parse (PaintID.Substring (18, 4))) / 1000;
			Lettering1Blue 	= (float.Parse (PaintID.Substring (22, 4))) / 1000;
			Lettering1ScaleX = (float.Parse (PaintID.Substring (26, 3))) / 100;
			Lettering1PositionX = (float.Parse (PaintID.Substring (29, 4)));
			Lettering1ScaleY = (float.Parse (PaintID.Substring (33, 3))) / 100;
			Lettering1PositionY = (float.Parse (PaintID.Substring (36, 4)));

			Lettering2 = int.Parse (PaintID.Substring (40, 2));
			Lettering2Red 	= (float.Parse (PaintID.Substring (42, 4))) / 1000;
			Lettering2Green 	= (float.Parse (PaintID.Substring (46, 4))) / 1000;
			Lettering2Blue 	= (float.Parse (PaintID.Substring (50, 4))) / 1000;
			Lettering2ScaleX = (float.Parse (PaintID.Substring (54, 3))) / 100;
			Lettering2PositionX = (float.Parse (PaintID.Substring (57, 4)));
			Lettering2ScaleY = (float.Parse (PaintID.Substring (61, 3))) / 100;
			Lettering2PositionY = (float.Parse (PaintID.Substring (64, 4)));

			Scoop1 = int.Parse (PaintID.Substring (68, 2));
			Scoop1Red 	= (float.Parse (PaintID.Substring (70, 4))) / 1000;
			Scoop1Green 	= (float.Parse (PaintID.Substring (74, 4))) / 1000;
			Scoop1Blue 	= (float.Parse (PaintID.Substring (78, 4))) / 1000;
			Scoop1ScaleX = (float.Parse (PaintID.Substring (82, 3))) / 100;
			Scoop1PositionX = (float.Parse (PaintID.Substring (85, 4)));
			Scoop1ScaleY = (float.Parse (PaintID.Substring (89, 3))) / 100;
			Scoop1PositionY = (float.Parse (PaintID.Substring (92, 4)));

			Scoop2 = int.Parse (PaintID.Substring (96, 2));
			Scoop2Red 	= (float.Parse (PaintID.Substring (98, 4))) / 1000;
			Scoop2Green 	= (float.Parse (PaintID.Substring (102, 4))) / 1000;
			Scoop2Blue 	= (float.Parse (PaintID.Substring (106, 4))) / 1000;
			Scoop2ScaleX = (float.Parse (PaintID.Substring (110, 3))) / 100;
			Scoop2PositionX = (float.Parse (PaintID.Substring (113, 4)));
			Scoop2ScaleY = (float.Parse (PaintID.Substring (117, 3))) / 100;
			Scoop2PositionY = (float.Parse (PaintID.Substring (120, 4)));

			Wing1 = int.Parse (PaintID.Substring (124, 2));
			Wing1Red 	= (float.Parse (PaintID.Substring (126, 4))) / 1000;
			Wing1Green 	= (float.Parse (PaintID.Substring (130, 4))) / 1000;
			Wing1Blue 	= (float.Parse (PaintID.Substring (134, 4))) / 1000;
			Wing1ScaleX = (float.Parse (PaintID.Substring (138, 3))) / 100;
			Wing1PositionX = (float.Parse (PaintID.Substring (141, 4)));
			Wing1ScaleY = (float.Parse (PaintID.Substring (145, 3))) / 100;
			Wing1PositionY = (float.Parse (PaintID.Substring (148, 4)));

			Wing2 = int.Parse (PaintID.Substring (152, 2));
			Wing2Red 	= (float.Parse (PaintID.Substring (154, 4))) / 1000;
			Wing2Green 	= (float.Parse (PaintID.Substring (158, 4))) / 1000;
			Wing2Blue 	= (float.Parse (PaintID.Substring (162, 4))) / 1000;
			Wing2ScaleX = (float.Parse (PaintID.Substring (166, 3))) / 100;
			Wing2PositionX = (float.Parse (PaintID.Substring (169, 4)));
			Wing2ScaleY = (float.Parse (PaintID.Substring (173, 3))) / 100;
			Wing2PositionY = (float.Parse (PaintID.Substring (176, 4)));

			// Trim digit read by the Murdered renderers below.
			TrimOption = int.Parse (PaintID.Substring (180, 1));

			// Rust id 99 is dropped for vehicles whose character 35 is not "0": lettering 1, scoop
			// 1 and wing 1 are cleared in the statics only, so the paint string keeps 99 and its
			// offset digits are still used below.
			if (Lettering1 == 99 && VehicleID.Substring (35, 1) != "0")
			{
				Lettering1 = 0;
				Scoop1 = 0;
				Wing1 = 0;
			}

		// A zero id loads the Lettering0 texture on every call, whether or not it changed.
		if(Lettering1 == 0 )
		{
			Lettering1Texture = Resources.Load( "Lettering/Lettering0" ) as Texture2D;
		}
		if(Lettering2 == 0 )
		{
			Lettering2Texture = Resources.Load( "Lettering/Lettering0" ) as Texture2D;
		}
		if(Wing1 == 0 )
		{
			Wing1Texture = Resources.Load( "Lettering/Lettering0" ) as Texture2D;
		}
		if(Wing2 == 0 )
		{
			Wing2Texture = Resources.Load( "Lettering/Lettering0" ) as Texture2D;
		}
		if(Scoop1 == 0 )
		{
			Scoop1Texture = Resources.Load( "Lettering/Lettering0" ) as Texture2D;
		}
		if(Scoop2 == 0 )
		{
			Scoop2Texture = Resources.Load( "Lettering/Lettering0" ) as Texture2D;
		}

		// Non-zero ids are reloaded only when they differ from this instance's Old id, which the
		// Update paths set after Paint returns.
		if(Lettering1 != Lettering1Old )
		{
			// Lettering id 99 selects the rust texture instead of a numbered lettering texture.
			if(Lettering1 == 99)
			{
				Lettering1Texture = Resources.Load( "Lettering/Rust01" ) as Texture2D;
			}
			else if(Lettering1 < 10)
			{
				// Single-digit ids get a leading zero in the resource name: id 7 loads
				// "Lettering/Lettering07". Resources.Load returns null for a missing resource, and
				// the as cast then leaves a null texture.
				Lettering1Texture = Resources.Load( "Lettering/Lettering0" + Lettering1 ) as Texture2D;
			}
			else
			{
				// Two-digit ids are used as they are: id 12 loads "Lettering/Lettering12".
				Lettering1Texture = Resources.Load( "Lettering/Lettering" + Lettering1 ) as Texture2D;
			}
		}
		if(Lettering2 != Lettering2Old )
		{
			if(Lettering2 == 99)
			{
				Lettering2Texture = Resources.Load( "Lettering/Rust01" ) as Texture2D;
			}
			else if(Lettering2 < 10)
			{
				Lettering2Texture = Resources.Load( "Lettering/Lettering0" + Lettering2 ) as Texture2D;
			}
			else
			{
				Lettering2Texture = Resources.Load( "Lettering/Lettering" + Lettering2 ) as Texture2D;
			}
		}
		// Scoop textures follow the lettering ids: if either lettering id is 99, a changed scoop
		// id loads Rust01 instead of its own texture.
		if(Scoop1 != Scoop1Old )
		{
			if(Lettering1 == 99 || Lettering2 == 99)
			{
				Scoop1Texture = Resources.Load( "Lettering/Rust01" ) as Texture2D;
			}
			else if(Scoop1 < 10)
			{
				Scoop1Texture = Resources.Load( "Lettering/Lettering0" + Scoop1 ) as Texture2D;
			}
			else
			{
				Scoop1Texture = Resources.Load( "Lettering/Lettering" + Scoop1 ) as Texture2D;
			}
		}
		if(Scoop2 != Scoop2Old )
		{
			if(Lettering1 == 99 || Lettering2 == 99)
			{
				Scoop2Texture = Resources.Load( "Lettering/Rust01" ) as Texture2D;
			}
			else if(Scoop2 < 10)
			{
				Scoop2Texture = Resources.Load( "Lettering/Lettering0" + Scoop2 ) as Texture2D;
			}
			else
			{
				Scoop2Texture = Resources.Load( "Lettering/Lettering" + Scoop2 ) as Texture2D;
			}
		}
		// Wing ids map straight to lettering resource names, using the same leading-zero rule.
		if(Wing1 != Wing1Old )
		{
			if(Wing1 < 10)
			{
				Wing1Texture = Resources.Load( "Lettering/Lettering0" + Wing1 ) as Texture2D;
			}
			else
			{
				Wing1Texture = Resources.Load( "Lettering/Lettering" + Wing1 ) as Texture2D;
			}
		}
		if(Wing2 != Wing2Old )
		{
			if(Wing2 < 10)
			{
				Wing2Texture = Resources.Load( "Lettering/Lettering0" + Wing2 ) as Texture2D;
			}
			else
			{
				Wing2Texture = Resources.Load( "Lettering/Lettering" + Wing2 ) as Texture2D;
			}
		}

        // Covers this object's renderers and those of its children; GetComponentsInChildren leaves
        // out inactive objects by default.
        Renderer[] objRenders = GetComponentsInChildren<Renderer>();

        foreach (Renderer r in objRenders)
        {
            // Renderers tagged Paint take the body colour and both lettering decals.
            if (r.CompareTag("Paint"))
            {
				// Lettering2 ids above 36 switch the body to shaderDoor, and ids of 36 and below
				// use shaderBody.
				if(Lettering2 > 36)
				{
                	r.material.shader = shaderDoor;
				}
				else
				{
                	r.material.shader = shaderBody;
				}
                // Reading r.material gives the renderer its own material copy, so these settings
                // affect only this renderer and not the shared material asset.
                r.material.SetColor("_BodyColor", new Color(ColorRed, ColorGreen, ColorBlue));
                r.material.SetTexture("_Lettering1", this.Lettering1Texture);
                r.material.SetColor("_Lettering1Color", new Color(Lettering1Red, Lettering1Green, Lettering1Blue));
				
                // Offsets come from the paint string's digits, not from the statics: X "0250"
                // gives 0.25 and Y "0500" gives 0.5 - 1 = -0.5. int.Parse throws on a non-digit in
                // these fields.
                r.material.SetTextureOffset("_Lettering1", new Vector2((int.Parse (PaintID.Substring(29,4)))/1000f, (int.Parse (PaintID.Substring(36,4)))/1000f - 1));
                // Scale digits divided by 100: "100" and "150" give a tiling of 1 by 1.5.
                r.material.SetTextureScale("_Lettering1", new Vector2((int.Parse (PaintID.Substring(26,3)))/100f, (int.Parse (PaintID.Substring(33,3)))/100f));

                // The second lettering decal uses the block at 40, with its offsets and scales
                // taken from characters 54 to 67.
                r.material.SetTexture("_Lettering2", this.Lettering2Texture);
                r.material.SetColor("_Lettering2Color", new Color(Lettering2Red, Lettering2Green, Lettering2Blue));
                
                r.material.SetTextureOffset("_Lettering2", new Vector2((int.Parse (PaintID.Substring(57,4)))/1000f, (int.Parse (PaintID.Substring(64,4)))/1000f - 1));
                r.material.SetTextureScale("_Lettering2", new Vector2((int.Parse (PaintID.Substring(54,3)))/100f, (int.Parse (PaintID.Substring(61,3)))/100f));				
				
				// Vehicle character 35 of "0", "2" or "4" turns reflection off with a black
				// _ReflectColor; any other character gives a grey of 0.3.
				if(VehicleID.Substring(35, 1) == "0" || 
					VehicleID.Substring(35, 1) == "2" || 
					VehicleID.Substring(35, 1) == "4")
				{
					r.material.SetColor("_ReflectColor", new Color(0,0,0));
				}
				else
				{
					r.material.SetColor("_ReflectColor", new Color(0.3f,0.3f,0.3f));
				}
            }
			else if (r.CompareTag("Murdered"))
			{
				// Trim renderers: vehicle character "2" or "4" forces grey trim with no reflection
				// before TrimOption is considered.
				if(VehicleID.Substring(35, 1) == "2" || VehicleID.Substring(35, 1) == "4")
				{
					r.material.SetColor("_Lettering2Color", new Color(0.35f,0.35f,0.35f));
					r.material.SetColor("_ReflectColor", new Color(0,0,0));
				}
				else if(TrimOption == 1)
				{
					// Trim 1 gives the same grey, non-reflective look as the vehicle override.
					r.material.SetColor("_Lettering2Color", new Color(0.35f,0.35f,0.35f));
					r.material.SetColor("_ReflectColor", new Color(0,0,0));
				}	
				else if(TrimOption == 2)
				{
					// Trim 2 gives the trim the body colour with a faint 0.1 reflection.
					r.material.SetColor("_Lettering2Color", new Color(ColorRed,ColorGreen,ColorBlue));
					r.material.SetColor("_ReflectColor", new Color(0.1f,0.1f,0.1f));
				}
				else if(TrimOption == 3)
				{
					// Trim 3 gives near-black trim with a faint reflection.
					r.material.SetColor("_Lettering2Color", new Color(0.1f,0.1f,0.1f));
					r.material.SetColor("_ReflectColor", new Color(0.1f,0.1f,0.1f));
				}	
				else
				{
					// Any other trim digit, including 0, gives grey trim with the usual 0.3
					// reflection.
					r.material.SetColor("_Lettering2Color", new Color(0.35f,0.35f,0.35f));
					r.material.SetColor("_ReflectColor", new Color(0.3f,0.3f,0.3f));
				}			
			}
			else if (r.CompareTag("Scoop"))
			{
                // Repeats the rust rule for the first scoop slot, so Rust01 replaces Scoop1Texture
                // even when the scoop id did not change on this call.
                if (Lettering1 == 99 || Lettering2 == 99)
                {
                    Scoop1Texture = Resources.Load("Lettering/Rust01") as Texture2D;
                }

                // Scoops share the body colour and carry the two scoop decals in the same material
                // slots the body uses for lettering.
                r.material.SetColor("_BodyColor", new Color(ColorRed, ColorGreen, ColorBlue));
                r.material.SetTexture("_Lettering1", this.Scoop1Texture);
                r.material.SetColor("_Lettering1Color", new Color(Scoop1Red, Scoop1Green, Scoop1Blue));
                
                r.material.SetTextureOffset("_Lettering1", new Vector2((int.Parse (PaintID.Substring(85,4)))/1000f, (int.Parse (PaintID.Substring(92,4)))/1000f - 1));
                r.material.SetTextureScale("_Lettering1", new Vector2((int.Parse (PaintID.Substring(82,3)))/100f, (int.Parse (PaintID.Substring(89,3)))/100f));
				// With Lettering2 above 36 the second slot keeps whatever texture the material
				// already had, while its colour, offset and scale below are still updated.
				if(Lettering2 <= 36)
				{
                	r.material.SetTexture("_Lettering2", this.Scoop2Texture);
				}
                // Second scoop decal colour, with offset and scale from characters 110 to 123.
                r.material.SetColor("_Lettering2Color", new Color(Scoop2Red, Scoop2Green, Scoop2Blue));
                
                r.material.SetTextureOffset("_Lettering2", new Vector2((int.Parse (PaintID.Substring(113,4)))/1000f, (int.Parse (PaintID.Substring(120,4)))/1000f - 1));
                r.material.SetTextureScale("_Lettering2", new Vector2((int.Parse (PaintID.Substring(110,3)))/100f, (int.Parse (PaintID.Substring(117,3)))/100f));		

				// Same reflection rule as the body, keyed on vehicle character 35.
				if(VehicleID.Substring(35, 1) == "0" || 
					VehicleID.Substring(35, 1) == "2" || 
					VehicleID.Substring(35, 1) == "4")
				{
					r.material.SetColor("_ReflectColor", new Color(0,0,0));
				}
				else
				{
					r.material.SetColor("_ReflectColor", new Color(0.3f,0.3f,0.3f));
				}				
			}
			else if (r.CompareTag("Wing"))
			{
                // Wing renderers follow the scoop pattern, using the wing blocks at 124 and 152.
                r.material.SetColor("_BodyColor", new Color(ColorRed, ColorGreen, ColorBlue));
                r.material.SetTexture("_Lettering1", this.Wing1Texture);
                r.material.SetColor("_Lettering1Color", new Color(Wing1Red, Wing1Green, Wing1Blue));
                
                r.material.SetTextureOffset("_Lettering1", new Vector2((int.Parse (PaintID.Substring(141,4)))/1000f, (int.Parse (PaintID.Substring(148,4)))/1000f - 1));
                r.material.SetTextureScale("_Lettering1", new Vector2((int.Parse (PaintID.Substring(138,3)))/100f, (int.Parse (PaintID.Substring(145,3)))/100f));
				// The Lettering2 rule for shaderDoor also holds back the second wing texture.
				if(Lettering2 <= 36)
				{
                	r.material.SetTexture("_Lettering2", this.Wing2Texture);
				}
                // Second wing decal colour, with offset and scale from characters 166 to 179.
                r.material.SetColor("_Lettering2Color", new Color(Wing2Red, Wing2Green, Wing2Blue));
                
                r.material.SetTextureOffset("_Lettering2", new Vector2((int.Parse (PaintID.Substring(169,4)))/1000f, (int.Parse (PaintID.Substring(176,4)))/1000f - 1));
                r.material.SetTextureScale("_Lettering2", new Vector2((int.Parse (PaintID.Substring(166,3)))/100f, (int.Parse (PaintID.Substring(173,3)))/100f));		

				if(VehicleID.Substring(35, 1) == "0" || 
					VehicleID.Substring(35, 1) == "2" || 
					VehicleID.Substring(35, 1) == "4")
				{
					r.material.SetColor("_ReflectColor", new Color(0,0,0));
				}
				else
				{
					r.material.SetColor("_ReflectColor", new Color(0.3f,0.3f,0.3f));
				}
				
			}          
        }
		// Frees assets that nothing references any more, such as textures just replaced by
		// Resources.Load; this runs on every Paint call that passes the length check.
		Resources.UnloadUnusedAssets();
		// Second collection, after the unload, which collects the managed objects released by that
		// unload.
		System.GC.Collect();
        }
    }

    #endregion

}
