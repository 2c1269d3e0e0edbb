/*
 * Keeps engine dyno figures in step with the selected vehicle, calling Dyno when the DynoID key,
 * the vehicle or the game screen changes. Each check compares against a stored previous value, so
 * Dyno runs once per change rather than every frame.
 */
using UnityEngine;

public partial class EngineMenu : MonoBehaviour {

	private GUISkin gSkin;
	public Texture2D bgImage;
	public Texture2D hpImage;
	public Texture2D tqImage;
	public Texture2D rpmImage;

	public static int hpnew;
	private int tqnew = 350;
	private int rpmnew = 5000;

	private int hpold = 500;
	private int tqold = 380;

	private int GoldPrice = 5;
	private int CashPrice = 5000;

	private string PartName = string.Empty;
	private string PartDescription = string.Empty;
	private string PartTechnical = string.Empty;

	private string DynoID = string.Empty;
	private string DynoIDOld = string.Empty;
	private string VehicleIDOld = string.Empty;
	private string GameScreenOld = string.Empty;



	void Start(){

		// Index 99 or a VehicleID starting with "00" skips setup. DynoID joins characters 84 to 92
		// with character 95, so VehicleID needs at least 96 characters.
		if((Memory.CarIndex != 99) && Memory.VehicleID.Substring(0,2) != "00"){
			DynoID = Memory.VehicleID.Substring(84,9) + Memory.VehicleID.Substring(95,1);
		}
	}

	void Update () {

		if(Memory.CarIndex == 99 || Memory.VehicleID.Substring(0,2) == "00"){
			return;
		}

		if(DynoID != DynoIDOld) {
			Dyno();
			DynoIDOld = DynoID;
		}

		if (VehicleIDOld != Memory.VehicleID && Memory.GameScreen.Contains("Engine")){
			Dyno();
			Memory.Horsepower = hpnew;
			VehicleIDOld = Memory.VehicleID;
		}

		// The rebuilt DynoID is only compared by the earlier DynoID check on the next frame.
		if (Memory.GameScreen != GameScreenOld && (Memory.CarIndex != 99) && Memory.VehicleID.Substring(0,2) != "00"){
			DynoID = Memory.VehicleID.Substring(84,9) + Memory.VehicleID.Substring(95,1);
			GameScreenOld = Memory.GameScreen;
		}
	}
}
