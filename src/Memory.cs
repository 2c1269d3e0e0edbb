/*
 * Holds the game's process-wide state in public static fields that any script reads and writes
 * directly, with no accessors, events or locking. Vehicle.Start copies VehicleID from here when a
 * car spawns, so the car must be chosen here before its object starts. Because the fields are
 * static, their values outlive Unity scene loads. They return to the initializers below only when
 * the scripts are reloaded.
 */
using UnityEngine;

/// <summary>
/// The game's global state, shared by every screen and script. VehicleID "00" and CarIndex 99
/// mean there is no car.
/// </summary>
public static class Memory
{
	/// <summary>
	/// The strings in this class start as string.Empty rather than null, so comparing them or
	/// reading their Length before any screen writes them never throws.
	/// </summary>
	public static string GameScreen = string.Empty;
	public static string GameSubScreen = string.Empty;
	public static bool FullScreen;
	/// <summary>
	/// This value is read once, when the class is first touched, because a static initializer runs
	/// a single time. A later change of resolution or window size does not update it unless a
	/// script assigns it again.
	/// </summary>
	public static int ScreenWidth = Screen.width;

	public static int CarIndex = 99;
	/// <summary>
	/// Vehicle copies this value in Start and then takes Substring(0, 2) of its copy every frame.
	/// It must therefore stay at least two characters long; an empty or one-character ID throws
	/// ArgumentOutOfRangeException there.
	/// </summary>
	public static string VehicleID = "00";
	public static string VehicleDescription = string.Empty;
	/// <summary>What the car owns, one digit a field as in VehicleID; nothing at first.</summary>
	public static string VehiclePartsInventory = new string('0', 96);
	public static string PaintID = string.Empty;
	/// <summary>One ownership flag a wheel index; none owned at first.</summary>
	public static string PremiumWheels = new string('0', 13);
	/// <summary>
	/// This starts at 1, not 0, unlike the other int fields here, which take the default 0.
	/// </summary>
	public static int PartIndex = 1;
	public static int Horsepower;
	public static bool LockedCar;
	public static bool Replay;

	/// <summary>
	/// No bounds are kept here: an assignment can make these negative, and arithmetic past
	/// int.MaxValue wraps unless it is done in a checked context.
	/// </summary>
	public static int GoldCash;
	public static int GoldCashTotal;
	public static int ModCash;
	public static int LockedAccount;

	public static string Lane = string.Empty;
	public static int Class;
	public static string BattleSetup = string.Empty;
	public static string CompetitorVehicleID = string.Empty;
	public static string CompetitorPaintID = string.Empty;
	public static string VehicleIDBackupCar2 = string.Empty;
	public static string VehicleIDBackupCar3 = string.Empty;
	public static string VehicleIDBackupCar4 = string.Empty;
	public static string VehicleIDBackupCar5 = string.Empty;
	public static string VehicleIDBackupCar6 = string.Empty;
	public static string VehicleIDBackupCar7 = string.Empty;
	public static string VehicleIDBackupCar8 = string.Empty;
	public static string VehicleIDBackupCar9 = string.Empty;
	public static string PlateIDBackupCar2 = string.Empty;
	public static string PlateIDBackupCar3 = string.Empty;
	public static string PlateIDBackupCar4 = string.Empty;
	public static string PlateIDBackupCar5 = string.Empty;
	public static string PlateIDBackupCar6 = string.Empty;
	public static string PlateIDBackupCar7 = string.Empty;
	public static string PlateIDBackupCar8 = string.Empty;
	public static string PlateIDBackupCar9 = string.Empty;

	public static int SignedUp;
	public static int LoggedIn;
	public static string UserName = string.Empty;
	public static string InstallationID = string.Empty;
	public static string News = string.Empty;
	public static string RaceStatus = string.Empty;

	public static bool ListRacing;
	public static int TheListNumber;
	/// <summary>
	/// Each value from here down has an Old twin. The two are independent fields, and nothing in
	/// this class copies one into the other.
	/// </summary>
	public static int TheListNumberOld;
	public static float QualifyingNumber;
	public static float QualifyingNumberOld;
	public static int WhichRace;
	public static int TournamentRoundNumber;
	public static int Round2LeftPosition;
	public static int Round2LeftPositionOld;
	public static int Round2RightPosition;
	public static int Round2RightPositionOld;
	public static int Round3LeftPosition;
	public static int Round3LeftPositionOld;
	public static int Round3RightPosition;
	public static int Round3RightPositionOld;
	public static int Round4LeftPosition;
	public static int Round4LeftPositionOld;
	public static int Round4RightPosition;
	public static int Round4RightPositionOld;
	public static int Round5LeftPosition;
	public static int Round5LeftPositionOld;
	public static int Round5RightPosition;
	public static int Round5RightPositionOld;

	public static int BracketPoints;
	public static int BracketPointsOld;
	public static int IndexPoints;
	public static int IndexPointsOld;
	public static int x275Points;
	public static int x275PointsOld;
	public static int NXPoints;
	public static int NXPointsOld;
	public static int USPoints;
	public static int USPointsOld;
	public static int NTPoints;
	public static int NTPointsOld;
	public static int ODRPoints;
	public static int ODRPointsOld;
	public static int OPMPoints;
	public static int OPMPointsOld;
	public static int IPMPoints;
	public static int IPMPointsOld;
	public static int RvWPoints;
	public static int RvWPointsOld;
}
