/*
 * Runs the chassis upgrade screens, where the player browses, buys, installs and removes cages,
 * rear suspension, wheelie bars, brake packages and parachutes, wheels and tires, and
 * transmissions with their gear and RPM modules. Each choice is a digit or fixed-width field
 * spliced into the shared Memory.VehicleID string by character position.
 * Memory.VehiclePartsInventory holds the matching owned digits, and Memory.PremiumWheels holds one
 * bought flag per wheel. OnGUI draws whichever screen Memory.GameScreen names and writes a preview
 * of the id, with the browsed part spliced in, into the static ChassisMenu.VehicleID. Update turns
 * each change of that preview into a rebuild request and lifts inventory digits up to the fitted
 * ones, while DropTrigger writes dragged module values into the fitted id.
 */
using System;
using UnityEngine;

/// <summary>
/// Per-screen prices and names are instance fields that each screen branch reassigns, while the
/// preview id, its last-seen copy and the second browse index are static, so they hold one shared
/// value reachable without a reference to this component.
/// </summary>
public class ChassisMenu : MonoBehaviour
{
	/// <summary>
	/// Seeds the preview with the fitted build. VehicleIDOld starts as "00", so the first Update
	/// after this sees a difference, and asks for a rebuild, whenever the fitted id is anything
	/// other than "00".
	/// </summary>
	private void Start()
	{
		ChassisMenu.VehicleID = Memory.VehicleID;
	}

	/// <summary>
	/// Runs once per frame in two steps: it first turns a change of the preview into one rebuild
	/// request, then keeps the inventory digits at least as high as the fitted ones.
	/// </summary>
	private void Update()
	{
		// String != compares contents, so OnGUI can rewrite the preview with identical text on
		// every pass without triggering anything. A rebuild is requested once per actual change,
		// for example when an arrow moves the browsed part.
		if (ChassisMenu.VehicleID != ChassisMenu.VehicleIDOld)
		{
			Vehicle.RebuildCar = true;
			// Recording the value after raising the flag keeps later frames quiet until the
			// preview moves again. Without this line, RebuildCar would be set on every frame.
			ChassisMenu.VehicleIDOld = ChassisMenu.VehicleID;
		}
		// A fitted part is owned: the inventory digit of each field the screens read (wheelie
		// bars, cage, brakes, suspension, transmission) is raised to the fitted digit, so a part
		// bought and then removed can be installed again.
		if (Memory.CarIndex != 99 && Memory.VehicleID.Substring(0, 2) != "00")
		{
			// Each listed field is one character compared numerically in both strings.
			// Convert.ToInt32 throws FormatException if either character is not a digit. Example:
			// fitted digit 40 is "5" and inventory digit 40 is "3", so the inventory becomes "5".
			// A fitted digit lower than the inventory digit leaves the inventory unchanged, so
			// this loop can only raise inventory.
			foreach (int field in new int[] { 39, 40, 44, 50, 51 })
			{
				if (Convert.ToInt32(Memory.VehicleID.Substring(field, 1)) > Convert.ToInt32(Memory.VehiclePartsInventory.Substring(field, 1)))
				{
					// Replaces a single character: the first field characters, then the fitted
					// digit, then everything after the field. The inventory string therefore keeps
					// its length. Example with field 44 in a 60-character inventory: 44 + 1 + 15
					// characters.
					Memory.VehiclePartsInventory = Memory.VehiclePartsInventory.Substring(0, field) + Memory.VehicleID.Substring(field, 1) + Memory.VehiclePartsInventory.Substring(field + 1, Memory.VehiclePartsInventory.Length - field - 1);
				}
			}
		}
	}

	/// <summary>
	/// Writes a dropped item's value into the fitted id, in the field chosen by
	/// dragdrop.destinationSlot. While Memory.PartIndex is 2 or 4, the slots are two-digit RPM
	/// fields in characters 74–81. Otherwise they are three-digit gear fields in characters 53–70.
	/// A drop on a slot that the fitted transmission digit does not open changes nothing.
	/// </summary>
	private void DropTrigger(DragDropSystem dragdrop)
	{
		int fieldValue = 0;
		// PartIndex 2 and 4 choose the RPM fields. Every other value, including values outside
		// 1–9, takes the gear path in the else branch.
		if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
		{
			// RPM values arrive scaled up by 100, so a dropped 4500 becomes 45 and is written as
			// "45". Convert.ToInt32 rounds a float to the nearest whole number rather than
			// truncating it: 4549 gives 45, and 4551 gives 46.
			fieldValue = Convert.ToInt32(dragdrop.droppedItemValue / 100f);
			// Every RPM slot needs digit 51 of the fitted id to be above 1. The slots map out of
			// order: slot 0 writes characters 76–77, slot 1 writes 74–75, slot 3 writes 78–79, and
			// slot 2 writes 80–81.
			if (dragdrop.destinationSlot == 0 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 1)
			{
				// Slots 0 and 1 are capped at 80. A dropped 9000 gives 90, and "80" is stored
				// instead. Slots 2 and 3 further down take the value without a cap.
				if (fieldValue <= 80)
				{
					// Two characters replace characters 76–77. The prefix of 76 and the tail from
					// 78 keep the id's length, as long as the "00" format yields two digits, which
					// it does for 0 through 99.
					Memory.VehicleID = Memory.VehicleID.Substring(0, 76) + fieldValue.ToString("00") + Memory.VehicleID.Substring(78, Memory.VehicleID.Length - 78);
				}
				else
				{
					Memory.VehicleID = Memory.VehicleID.Substring(0, 76) + "80" + Memory.VehicleID.Substring(78, Memory.VehicleID.Length - 78);
				}
			}
			else if (dragdrop.destinationSlot == 1 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 1)
			{
				// Same cap of 80 as slot 0, applied to characters 74–75.
				if (fieldValue <= 80)
				{
					Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + fieldValue.ToString("00") + Memory.VehicleID.Substring(76, Memory.VehicleID.Length - 76);
				}
				else
				{
					Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "80" + Memory.VehicleID.Substring(76, Memory.VehicleID.Length - 76);
				}
			}
			else if (dragdrop.destinationSlot == 2 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 1)
			{
				// Slot 2 writes characters 80–81 with no cap, under the same digit 51 > 1
				// requirement as the other RPM slots.
				Memory.VehicleID = Memory.VehicleID.Substring(0, 80) + fieldValue.ToString("00") + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
			}
			else if (dragdrop.destinationSlot == 3 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 1)
			{
				Memory.VehicleID = Memory.VehicleID.Substring(0, 78) + fieldValue.ToString("00") + Memory.VehicleID.Substring(80, Memory.VehicleID.Length - 80);
			}
		}
		else
		{
			// Gear values are multiplied by 100 and written as three digits with the "000" format.
			// For example, 2.52 becomes "252" and 0.9 becomes "090". Convert.ToInt32 rounds to the
			// nearest whole number.
			fieldValue = Convert.ToInt32(dragdrop.droppedItemValue * 100f);
			// The gear slots are six three-digit fields starting at character 53: slot 0 is 53–55,
			// slot 1 is 56–58, and so on up to slot 5 at 68–70. Slots 0 and 1 accept a drop
			// whatever transmission is fitted.
			if (dragdrop.destinationSlot == 0)
			{
				Memory.VehicleID = Memory.VehicleID.Substring(0, 53) + fieldValue.ToString("000") + Memory.VehicleID.Substring(56, Memory.VehicleID.Length - 56);
			}
			else if (dragdrop.destinationSlot == 1)
			{
				Memory.VehicleID = Memory.VehicleID.Substring(0, 56) + fieldValue.ToString("000") + Memory.VehicleID.Substring(59, Memory.VehicleID.Length - 59);
			}
			else if (dragdrop.destinationSlot == 2 && Memory.VehicleID.Substring(52, 1) == "3")
			{
				// Slot 2 opens either when character 52 is "3" or, in the next branch, when digit
				// 51 is above 5. Both branches write the same field, 59–61.
				Memory.VehicleID = Memory.VehicleID.Substring(0, 59) + fieldValue.ToString("000") + Memory.VehicleID.Substring(62, Memory.VehicleID.Length - 62);
			}
			else if (dragdrop.destinationSlot == 2 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 5)
			{
				Memory.VehicleID = Memory.VehicleID.Substring(0, 59) + fieldValue.ToString("000") + Memory.VehicleID.Substring(62, Memory.VehicleID.Length - 62);
			}
			else if (dragdrop.destinationSlot == 3 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 6)
			{
				// Each later slot needs a higher fitted digit 51: slot 3 needs above 6, slot 4
				// above 7, and slot 5 above 8. Example: with digit 51 = 7, slots 0, 1, 2 and 3
				// take a drop, while drops on slots 4 and 5 are ignored.
				Memory.VehicleID = Memory.VehicleID.Substring(0, 62) + fieldValue.ToString("000") + Memory.VehicleID.Substring(65, Memory.VehicleID.Length - 65);
			}
			else if (dragdrop.destinationSlot == 4 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 7)
			{
				// Slot 4 writes characters 65–67 once digit 51 is 8 or more.
				Memory.VehicleID = Memory.VehicleID.Substring(0, 65) + fieldValue.ToString("000") + Memory.VehicleID.Substring(68, Memory.VehicleID.Length - 68);
			}
			else if (dragdrop.destinationSlot == 5 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 8)
			{
				// Slot 5, the last gear field at 68–70, needs digit 51 to be 9.
				Memory.VehicleID = Memory.VehicleID.Substring(0, 68) + fieldValue.ToString("000") + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
			}
		}
	}

	/// <summary>
	/// An immediate-mode GUI pass. Unity can call it several times per frame, once per GUI event,
	/// so every button test and every write below may run on each call. It draws only while the
	/// screen name contains "Chassis", the view is not full screen, a car is loaded and the skin is
	/// available.
	/// </summary>
	private void OnGUI()
	{
		// This is a Contains test, not an equality test. Every screen whose name includes
		// "Chassis" passes, including the "ChassisMenu" hub, which gets its own treatment below.
		if (!Memory.GameScreen.Contains("Chassis"))
		{
			return;
		}
		if (Memory.FullScreen)
		{
			return;
		}
		// Same guard as Update: CarIndex 99, or an id starting "00", means nothing is drawn. The
		// Substring call needs the id to be at least two characters long.
		if (Memory.CarIndex == 99 || Memory.VehicleID.Substring(0, 2) == "00")
		{
			return;
		}
		// The skin is loaded lazily. The call that loads it returns without drawing, and if the
		// load yields null, each later call tries again and nothing appears on screen.
		if (this.gSkin == null)
		{
			// The resource name is "GUI_Chassis" followed by Memory.ScreenWidth, so each screen
			// width needs its own skin asset.
			this.gSkin = (Resources.Load("GUI_Chassis" + Memory.ScreenWidth) as GUISkin);
			return;
		}
		GUI.skin = this.gSkin;
		// Lower GUI.depth values are drawn on top, so GUI components with a depth below 3 overlay
		// these panels.
		GUI.depth = 3;
		// Sub-screens get the two side frames. The hub screen instead resets the preview to the
		// fitted id, so returning to the hub drops any browsed but unbought part from the preview,
		// and Update then requests a rebuild.
		if (Memory.GameScreen != "ChassisMenu")
		{
			GUI.Label(new Rect(0.012f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrameReversed");
			GUI.Label(new Rect(0.788f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrame");
		}
		else
		{
			ChassisMenu.VehicleID = Memory.VehicleID;
		}
		if (Memory.GameScreen == "ChassisCage")
		{
			// The cage screen's left panel holds fixed description text and the paint picker, and
			// its right panel holds the part, its price and the buy, install and remove buttons.
			GUI.Label(new Rect(0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Details", "MainTitle");
			GUI.Label(new Rect(0.015f * Screen.width, 0.18f * Screen.height, 0.195f * Screen.width, 0.25f * Screen.height), "Roll Bars & Cages Stiffen Chassis, Improve Launches & Lower Elapsed Times.", "MainTitle");
			GUI.Label(new Rect(0.012f * Screen.width, 0.44f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Paint Options", "MainTitle");
			// Cage PartIndex runs 1–9 as three tiers of three paints, with the paint given by
			// (PartIndex − 1) mod 3. Gray/Silver is 1, 4 and 7; Stealth Black is 2, 5 and 8; Body
			// Color is 3, 6 and 9. The selected paint shows as a label and the other two show as
			// buttons.
			if (Memory.PartIndex == 1 || Memory.PartIndex == 4 || Memory.PartIndex == 7)
			{
				GUI.Label(new Rect(0.03f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
				GUI.Label(new Rect(0.055f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Gray / Silver", "Specifications");
			}
			else if (GUI.Button(new Rect(0.03f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.055f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Gray / Silver", "Specifications"))
			{
				// The icon and text buttons are combined with the non-short-circuit |, so both are
				// drawn on every pass and a click on either one selects. The assignment keeps the
				// tier: 2 or 3 goes to 1, 5 or 6 to 4, and 8 or 9 to 7.
				if (Memory.PartIndex == 2 || Memory.PartIndex == 3)
				{
					Memory.PartIndex = 1;
				}
				else if (Memory.PartIndex == 5 || Memory.PartIndex == 6)
				{
					Memory.PartIndex = 4;
				}
				else if (Memory.PartIndex == 8 || Memory.PartIndex == 9)
				{
					Memory.PartIndex = 7;
				}
			}
			if (Memory.PartIndex == 2 || Memory.PartIndex == 5 || Memory.PartIndex == 8)
			{
				GUI.Label(new Rect(0.03f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
				GUI.Label(new Rect(0.055f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Stealth Black", "Specifications");
			}
			else if (GUI.Button(new Rect(0.03f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.055f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Stealth Black", "Specifications"))
			{
				// Stealth Black keeps the tier the same way: 1 or 3 goes to 2, 4 or 6 to 5, and 7
				// or 9 to 8. The current value never reaches here because its button is not drawn.
				if (Memory.PartIndex == 1 || Memory.PartIndex == 3)
				{
					Memory.PartIndex = 2;
				}
				else if (Memory.PartIndex == 4 || Memory.PartIndex == 6)
				{
					Memory.PartIndex = 5;
				}
				else if (Memory.PartIndex == 7 || Memory.PartIndex == 9)
				{
					Memory.PartIndex = 8;
				}
			}
			if (Memory.PartIndex == 3 || Memory.PartIndex == 6 || Memory.PartIndex == 9)
			{
				GUI.Label(new Rect(0.03f * Screen.width, 0.625f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
				GUI.Label(new Rect(0.055f * Screen.width, 0.6175f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Body Color", "Specifications");
			}
			else if (GUI.Button(new Rect(0.03f * Screen.width, 0.625f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.055f * Screen.width, 0.6175f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Body Color", "Specifications"))
			{
				// Body Color keeps the tier too: 1 or 2 goes to 3, 4 or 5 to 6, and 7 or 8 to 9.
				if (Memory.PartIndex == 1 || Memory.PartIndex == 2)
				{
					Memory.PartIndex = 3;
				}
				else if (Memory.PartIndex == 4 || Memory.PartIndex == 5)
				{
					Memory.PartIndex = 6;
				}
				else if (Memory.PartIndex == 7 || Memory.PartIndex == 8)
				{
					Memory.PartIndex = 9;
				}
			}
			// Tier is ceil(PartIndex / 3), written as comparisons: 1–3 gives 1, 4–6 gives 2, and
			// anything from 7 up gives 3. The tier chooses the "Chassis1" to "Chassis3" image, the
			// part name and both prices.
			int tier = 0;
			if (Memory.PartIndex < 4)
			{
				tier = 1;
			}
			else if (Memory.PartIndex < 7)
			{
				tier = 2;
			}
			else
			{
				tier = 3;
			}
			// The tier 3 image sits slightly lower and is slightly shorter than the tier 1 and
			// tier 2 images.
			if (tier < 3)
			{
				GUI.Label(new Rect(0.803f * Screen.width, 0.16f * Screen.height, 0.17f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Chassis" + tier.ToString("0"));
			}
			else
			{
				GUI.Label(new Rect(0.803f * Screen.width, 0.165f * Screen.height, 0.17f * Screen.width, 0.1f * Screen.height * 1.78f), string.Empty, "Chassis" + tier.ToString("0"));
			}
			GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Chassis / Cage", "MainTitle");
			// The arrows step by 3, which changes the tier and keeps the paint. For example, 5
			// (tier 2, Stealth Black) goes right to 8 or left to 2. The left arrow hides at 1–3
			// and the right arrow at 7–9. Screen.width / 21 is integer division on the int width.
			if (Memory.PartIndex > 3 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
			{
				Memory.PartIndex -= 3;
			}
			if (Memory.PartIndex < 7 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
			{
				Memory.PartIndex += 3;
			}
			// The preview is the fitted id with the browsed cage digit at character 40. It is
			// rewritten on every pass, so Update rebuilds the car to show each cage and paint as
			// the player browses.
			ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 40) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(41, Memory.VehicleID.Length - 41);
			// Tier prices: Roll Bar costs 1 gold or 1500 cash, Roll Cage 2 gold or 2500 cash, and
			// Full Tube Chassis 3 gold or 20000 cash. All three paints of a tier cost the same.
			if (tier == 1)
			{
				this.PartName = "Roll Bar";
				this.GoldPrice = 1;
				this.CashPrice = 1500;
			}
			else if (tier == 2)
			{
				this.PartName = "Roll Cage";
				this.GoldPrice = 2;
				this.CashPrice = 2500;
			}
			else if (tier == 3)
			{
				this.PartName = "Full Tube Chassis";
				this.GoldPrice = 3;
				this.CashPrice = 20000;
			}
			bool owned = false;
			GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
			// Ownership rounds the inventory digit up to the end of its tier. Inventory 4 gives
			// ceil(4/3) × 3 = 6, so indices 1–6 count as owned, which covers every paint of tiers
			// 1 and 2. Paints of an owned tier therefore install at no cost. The browsed index
			// must also differ from the fitted digit; otherwise the Installed branch further down
			// applies.
			if (Mathf.Ceil(Convert.ToInt32(Memory.VehiclePartsInventory.Substring(40, 1)) / 3f) * 3f >= Memory.PartIndex && Memory.VehicleID.Substring(40, 1) != Memory.PartIndex.ToString("0"))
			{
				owned = true;
				GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
				{
					// Install writes the browsed index into the fitted id, and no currency changes
					// hands.
					Memory.VehicleID = Memory.VehicleID.Substring(0, 40) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(41, Memory.VehicleID.Length - 41);
				}
			}
			else if (Memory.GoldCash >= this.GoldPrice && Mathf.Ceil(Convert.ToInt32(Memory.VehiclePartsInventory.Substring(40, 1)) / 3f) * 3f < Memory.PartIndex)
			{
				// The gold offer appears when the tier is not owned and GoldCash covers GoldPrice.
				// Unlike the cash route below, it is not limited to the next tier, so any tier can
				// be bought with gold.
				GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					// Gold is deducted and the digit written on the same click. The inventory
					// digit is raised by the next Update, not here.
					Memory.GoldCash -= this.GoldPrice;
					Memory.VehicleID = Memory.VehicleID.Substring(0, 40) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(41, Memory.VehicleID.Length - 41);
				}
			}
			else if (Memory.VehicleID.Substring(40, 1) == Memory.PartIndex.ToString("0"))
			{
				owned = true;
				GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed", "PartsText");
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
				{
					// Remove writes "0" to character 40. The inventory keeps its digit, so the
					// tier shows as Inventory afterwards and can be reinstalled at no cost.
					Memory.VehicleID = Memory.VehicleID.Substring(0, 40) + "0" + Memory.VehicleID.Substring(41, Memory.VehicleID.Length - 41);
				}
			}
			else
			{
				GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
				{
					// Switches to the gold screen. The rest of this pass still draws, and on the
					// next call the screen-name test stops this panel from drawing.
					Memory.GameScreen = "Gold";
				}
			}
			// Owned or installed parts skip the cash offer. Returning here ends the whole OnGUI
			// call, and nothing else in OnGUI follows the cage block.
			if (owned)
			{
				return;
			}
			GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
			// Cash reaches one tier past what is owned, through the test ceil(inv/3) × 3 + 4 >
			// PartIndex. Inventory 0 gives 4, opening 1–3. Inventory 1–3 gives 7, opening 1–6.
			// Inventory 4–6 gives 10, opening all nine. Example: with inventory 2, browsing 8
			// shows Locked.
			if (Mathf.Ceil(Convert.ToInt32(Memory.VehiclePartsInventory.Substring(40, 1)) / 3f) * 3f + 4f > Memory.PartIndex)
			{
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					// ModCash is checked on click rather than when drawing, so the button shows
					// even when cash is short. The pop-up text then depends on whether gold would
					// cover GoldPrice.
					if (Memory.ModCash >= this.CashPrice)
					{
						Memory.ModCash -= this.CashPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 40) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(41, Memory.VehicleID.Length - 41);
					}
					else if (Memory.GoldCash >= this.GoldPrice)
					{
						// Only a message is set here. Nothing is bought and no screen changes.
						MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
					}
					else
					{
						MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
					}
				}
			}
			else if (Memory.VehicleID.Substring(40, 1) != Memory.PartIndex.ToString("0"))
			{
				GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
			}
		}
		else if (Memory.GameScreen == "ChassisSuspension")
		{
			GUI.Label(new Rect(0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Description", "MainTitle");
			// Suspension PartIndex: 1 is slapper bars, 2–4 are the three ladder-bar settings, and
			// 5–9 are the five four-link settings. The description text, image, name and prices
			// all follow this grouping.
			if (Memory.PartIndex == 1)
			{
				GUI.Label(new Rect(0.025f * Screen.width, 0.11f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "Bolt On Traction\nBars / Lift Bars Prevent Suspension Binding & Wheel Hop.\n\n No Tuning Options.", "MainBody");
			}
			else if (Memory.PartIndex > 1 && Memory.PartIndex < 5)
			{
				GUI.Label(new Rect(0.025f * Screen.width, 0.17f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "Basic Weld In Rear Suspension System. Simple Yet Effective.", "MainTitle");
				GUI.Label(new Rect(0.025f * Screen.width, 0.365f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "Limited Tuning and Adjustability.", "MainTitle");
			}
			else
			{
				GUI.Label(new Rect(0.025f * Screen.width, 0.185f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "Advanced Rear Suspension System.", "MainTitle");
			}
			if (Memory.PartIndex == 1)
			{
				GUI.Label(new Rect(0.803f * Screen.width, 0.16f * Screen.height, 0.17f * Screen.width, 0.1f * Screen.height * 1.78f), string.Empty, "Suspension1");
			}
			else if (Memory.PartIndex > 1 && Memory.PartIndex < 5)
			{
				GUI.Label(new Rect(0.803f * Screen.width, 0.185f * Screen.height, 0.17f * Screen.width, 0.08f * Screen.height * 1.78f), string.Empty, "Suspension2");
			}
			else
			{
				GUI.Label(new Rect(0.803f * Screen.width, 0.16f * Screen.height, 0.17f * Screen.width, 0.1f * Screen.height * 1.78f), string.Empty, "Suspension3");
			}
			// The ladder-bar settings are drawn only while a ladder index is browsed. Each setting
			// appears either as the selected label or as a pair of buttons joined with the
			// non-short-circuit |.
			if (Memory.PartIndex == 2 || Memory.PartIndex == 3 || Memory.PartIndex == 4)
			{
				if (Memory.PartIndex == 2)
				{
					GUI.Label(new Rect(0.03f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.055f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Safe (All Tires)", "Specifications");
				}
				else if (GUI.Button(new Rect(0.03f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.055f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Safe (All Tires)", "Specifications"))
				{
					Memory.PartIndex = 2;
					// Clicking a setting changes the browsed index. Once inventory digit 50 is 2
					// or more, it also writes that index to the fitted id straight away, so
					// switching settings is free after any ladder set is owned. The write happens
					// even when a different family is fitted, so picking a setting also swaps the
					// fitted suspension. Example: inventory 2 and a click on Hard Hit makes both
					// PartIndex and fitted digit 50 equal 4.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 2)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				if (Memory.PartIndex == 3)
				{
					GUI.Label(new Rect(0.03f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.055f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Soft Hit (Radial)", "Specifications");
				}
				else if (GUI.Button(new Rect(0.03f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.055f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Soft Hit (Radial)", "Specifications"))
				{
					Memory.PartIndex = 3;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 2)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				if (Memory.PartIndex == 4)
				{
					GUI.Label(new Rect(0.03f * Screen.width, 0.625f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.055f * Screen.width, 0.6175f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Hard Hit (Slicks)", "Specifications");
				}
				else if (GUI.Button(new Rect(0.03f * Screen.width, 0.625f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.055f * Screen.width, 0.6175f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Hard Hit (Slicks)", "Specifications"))
				{
					Memory.PartIndex = 4;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 2)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
			}
			else if (Memory.PartIndex > 4)
			{
				if (Memory.PartIndex == 5)
				{
					GUI.Label(new Rect(0.03f * Screen.width, 0.35f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.055f * Screen.width, 0.3425f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Safe All Tires", "Specifications");
				}
				else if (GUI.Button(new Rect(0.03f * Screen.width, 0.35f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.055f * Screen.width, 0.3425f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Safe All Tires", "Specifications"))
				{
					Memory.PartIndex = 5;
					// Four-link settings need inventory 5 or more to commit. With a lower
					// inventory, a click only changes the browsed index and therefore the preview.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 5)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				if (Memory.PartIndex == 6)
				{
					GUI.Label(new Rect(0.03f * Screen.width, 0.405f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.055f * Screen.width, 0.3975f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Radials, no bars", "Specifications");
				}
				else if (GUI.Button(new Rect(0.03f * Screen.width, 0.405f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.055f * Screen.width, 0.3975f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Radials, no bars", "Specifications"))
				{
					Memory.PartIndex = 6;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 5)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				if (Memory.PartIndex == 7)
				{
					GUI.Label(new Rect(0.03f * Screen.width, 0.46f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.055f * Screen.width, 0.4525f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Radials, w. bars", "Specifications");
				}
				else if (GUI.Button(new Rect(0.03f * Screen.width, 0.46f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.055f * Screen.width, 0.4525f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Radials, w. bars", "Specifications"))
				{
					Memory.PartIndex = 7;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 5)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				if (Memory.PartIndex == 8)
				{
					GUI.Label(new Rect(0.03f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.055f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Slicks, no bars", "Specifications");
				}
				else if (GUI.Button(new Rect(0.03f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.055f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Slicks, no bars", "Specifications"))
				{
					Memory.PartIndex = 8;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 5)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				if (Memory.PartIndex == 9)
				{
					GUI.Label(new Rect(0.03f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.055f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Slicks, w. bars", "Specifications");
				}
				else if (GUI.Button(new Rect(0.03f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.055f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Slicks, w. bars", "Specifications"))
				{
					Memory.PartIndex = 9;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 5)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				GUI.Label(new Rect(0.025f * Screen.width, 0.64f * Screen.height, 0.175f * Screen.width, 0.05f * Screen.height), "(W = Wheelie Bars)", "MainTitle");
			}
			GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Rear Suspension", "MainTitle");
			// Left from a ladder setting goes to slapper bars. Left from a four-link setting goes
			// back to the fitted ladder setting if digit 50 is 2–4, or to 2 otherwise. Example:
			// fitted "3" and browsing 7, left gives 3.
			if (Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
			{
				if (Memory.PartIndex > 1 && Memory.PartIndex < 5)
				{
					Memory.PartIndex = 1;
				}
				else if (Memory.VehicleID.Substring(50, 1) == "2")
				{
					Memory.PartIndex = 2;
				}
				else if (Memory.VehicleID.Substring(50, 1) == "3")
				{
					Memory.PartIndex = 3;
				}
				else if (Memory.VehicleID.Substring(50, 1) == "4")
				{
					Memory.PartIndex = 4;
				}
				else
				{
					Memory.PartIndex = 2;
				}
			}
			// Right from slapper bars lands on the fitted ladder setting, or on 2. Right from a
			// ladder setting lands on the fitted four-link setting, or on 5. The arrow hides while
			// a four-link index is browsed, so the families step 1, then 2–4, then 5–9.
			if (Memory.PartIndex < 5 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
			{
				if (Memory.PartIndex == 1)
				{
					if (Memory.VehicleID.Substring(50, 1) == "2")
					{
						Memory.PartIndex = 2;
					}
					else if (Memory.VehicleID.Substring(50, 1) == "3")
					{
						Memory.PartIndex = 3;
					}
					else if (Memory.VehicleID.Substring(50, 1) == "4")
					{
						Memory.PartIndex = 4;
					}
					else
					{
						Memory.PartIndex = 2;
					}
				}
				else if (Memory.PartIndex > 1 && Memory.PartIndex < 5)
				{
					if (Memory.VehicleID.Substring(50, 1) == "5")
					{
						Memory.PartIndex = 5;
					}
					else if (Memory.VehicleID.Substring(50, 1) == "6")
					{
						Memory.PartIndex = 6;
					}
					else if (Memory.VehicleID.Substring(50, 1) == "7")
					{
						Memory.PartIndex = 7;
					}
					else if (Memory.VehicleID.Substring(50, 1) == "8")
					{
						Memory.PartIndex = 8;
					}
					else if (Memory.VehicleID.Substring(50, 1) == "9")
					{
						Memory.PartIndex = 9;
					}
					else
					{
						Memory.PartIndex = 5;
					}
				}
			}
			// The preview puts the browsed setting at character 50, so Update rebuilds the car
			// with it.
			ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
			// Prices by family: Slapper Bars cost 1 gold or 500 cash, Ladder Bars 2 gold or 2500
			// cash, and Four Link 3 gold or 5000 cash. All settings within a family share one
			// price.
			if (Memory.PartIndex == 1)
			{
				this.PartName = "Slapper Bars";
				this.GoldPrice = 1;
				this.CashPrice = 500;
			}
			else if (Memory.PartIndex > 1 && Memory.PartIndex < 5)
			{
				this.PartName = "Ladder Bars";
				this.GoldPrice = 2;
				this.CashPrice = 2500;
			}
			else
			{
				this.PartName = "Four Link";
				this.GoldPrice = 3;
				this.CashPrice = 5000;
			}
			bool owned = false;
			GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
			// Slapper bars count as in inventory when digit 50 is 1 or more, so owning any higher
			// family also makes slapper bars free to install. The fitted digit must differ from
			// "1"; otherwise the Owned/Installed branch applies.
			if (Memory.PartIndex == 1)
			{
				if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(50, 1) != Memory.PartIndex.ToString("0"))
				{
					owned = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(50, 1) != Memory.PartIndex.ToString("0"))
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
					{
						Memory.GoldCash -= this.GoldPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				else if (Memory.VehicleID.Substring(50, 1) == Memory.PartIndex.ToString("0"))
				{
					// Suspension has no Remove button. The fitted digit changes only when another
					// setting is installed or bought.
					owned = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
				}
				else
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
					{
						Memory.GameScreen = "Gold";
					}
				}
				if (owned)
				{
					return;
				}
				GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
				// inv + 1 ≥ 1 holds for every digit from 0 to 9, so slapper bars can always be
				// bought with cash.
				if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) + 1 >= Memory.PartIndex)
				{
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
					{
						if (Memory.ModCash >= this.CashPrice)
						{
							Memory.ModCash -= this.CashPrice;
							Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
						}
						else if (Memory.GoldCash >= this.GoldPrice)
						{
							MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
						}
						else
						{
							MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
						}
					}
				}
				else if (Memory.VehicleID.Substring(50, 1) != Memory.PartIndex.ToString("0"))
				{
					GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
				}
				else
				{
					GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
				}
			}
			else if (Memory.PartIndex == 2 || Memory.PartIndex == 3 || Memory.PartIndex == 4)
			{
				// Family test: ladder bars count as owned when inventory is 2 or more and no
				// ladder setting is fitted. When any of 2–4 is fitted, every ladder setting
				// browsed shows Owned/Installed.
				if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 2 && Memory.VehicleID.Substring(50, 1) != "2" && Memory.VehicleID.Substring(50, 1) != "3" && Memory.VehicleID.Substring(50, 1) != "4")
				{
					owned = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						// Install fits whichever ladder setting is browsed, not necessarily the
						// one fitted before.
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(50, 1) != "2" && Memory.VehicleID.Substring(50, 1) != "3" && Memory.VehicleID.Substring(50, 1) != "4")
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
					{
						Memory.GoldCash -= this.GoldPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				else if (Memory.VehicleID.Substring(50, 1) == "2" || Memory.VehicleID.Substring(50, 1) == "3" || Memory.VehicleID.Substring(50, 1) == "4")
				{
					owned = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
				}
				else
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
					{
						Memory.GameScreen = "Gold";
					}
				}
				if (owned)
				{
					return;
				}
				GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
				// Ladder bars are locked for cash while inventory digit 50 is "0", so slapper bars
				// have to be owned first. The gold purchase above has no such lock.
				if (Memory.VehiclePartsInventory.Substring(50, 1) == "0")
				{
					GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
				}
				else if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					if (Memory.ModCash >= this.CashPrice)
					{
						Memory.ModCash -= this.CashPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
					else if (Memory.GoldCash >= this.GoldPrice)
					{
						MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
					}
					else
					{
						MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
					}
				}
			}
			else
			{
				// Four-link counts as owned when inventory is 5 or more and no four-link setting
				// is fitted. Any fitted setting from 5 to 9 shows Owned/Installed for every
				// four-link setting.
				if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 5 && Memory.VehicleID.Substring(50, 1) != "5" && Memory.VehicleID.Substring(50, 1) != "6" && Memory.VehicleID.Substring(50, 1) != "7" && Memory.VehicleID.Substring(50, 1) != "8" && Memory.VehicleID.Substring(50, 1) != "9")
				{
					owned = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(50, 1) != "5" && Memory.VehicleID.Substring(50, 1) != "6" && Memory.VehicleID.Substring(50, 1) != "7" && Memory.VehicleID.Substring(50, 1) != "8" && Memory.VehicleID.Substring(50, 1) != "9")
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
					{
						Memory.GoldCash -= this.GoldPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
				}
				else if (Memory.VehicleID.Substring(50, 1) == "5" || Memory.VehicleID.Substring(50, 1) == "6" || Memory.VehicleID.Substring(50, 1) == "7" || Memory.VehicleID.Substring(50, 1) == "8" || Memory.VehicleID.Substring(50, 1) == "9")
				{
					owned = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
				}
				else
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
					{
						Memory.GameScreen = "Gold";
					}
				}
				if (owned)
				{
					return;
				}
				GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
				// Four-link is locked for cash while inventory is 0 or 1, so ladder bars come
				// first. Example: inventory 1 shows Locked, and inventory 3 shows Purchase.
				if (Memory.VehiclePartsInventory.Substring(50, 1) == "0" || Memory.VehiclePartsInventory.Substring(50, 1) == "1")
				{
					GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
				}
				else if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					if (Memory.ModCash >= this.CashPrice)
					{
						Memory.ModCash -= this.CashPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
					}
					else if (Memory.GoldCash >= this.GoldPrice)
					{
						MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
					}
					else
					{
						MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
					}
				}
			}
		}
		else if (Memory.GameScreen == "ChassisBars")
		{
			// Wheelie PartIndex 1–4 are double-bar heights and 5–8 are single-bar heights. Index i
			// and index i + 4 share the +2, +4, +6 and +8 labels, and each family has its own
			// image.
			if (Memory.PartIndex < 5)
			{
				GUI.Label(new Rect(0.803f * Screen.width, 0.18f * Screen.height, 0.17f * Screen.width, 0.08f * Screen.height * 1.78f), string.Empty, "Wheelie1");
			}
			else
			{
				GUI.Label(new Rect(0.803f * Screen.width, 0.16f * Screen.height, 0.17f * Screen.width, 0.1f * Screen.height * 1.78f), string.Empty, "Wheelie2");
			}
			GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Wheelie Bars", "MainTitle");
			GUI.Label(new Rect(0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Description", "MainTitle");
			GUI.Label(new Rect(0.025f * Screen.width, 0.23f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "Wheelie Bar Height Adjustment Setting.", "MainTitle");
			if (Memory.PartIndex < 5)
			{
				if (Memory.PartIndex == 1)
				{
					GUI.Label(new Rect(0.05f * Screen.width, 0.405f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.075f * Screen.width, 0.3975f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+2 inches", "Specifications");
				}
				else if (GUI.Button(new Rect(0.05f * Screen.width, 0.405f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.075f * Screen.width, 0.3975f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+2 inches", "Specifications"))
				{
					Memory.PartIndex = 1;
					// Any owned wheelie bar, 1 or more at 39, lets the double bars' heights commit.
					// The single bars below need 5 or more.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				if (Memory.PartIndex == 2)
				{
					GUI.Label(new Rect(0.05f * Screen.width, 0.46f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.075f * Screen.width, 0.4525f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+4 inches", "Specifications");
				}
				else if (GUI.Button(new Rect(0.05f * Screen.width, 0.46f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.075f * Screen.width, 0.4525f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+4 inches", "Specifications"))
				{
					Memory.PartIndex = 2;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				if (Memory.PartIndex == 3)
				{
					GUI.Label(new Rect(0.05f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.075f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+6 inches", "Specifications");
				}
				else if (GUI.Button(new Rect(0.05f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.075f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+6 inches", "Specifications"))
				{
					Memory.PartIndex = 3;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				if (Memory.PartIndex == 4)
				{
					GUI.Label(new Rect(0.05f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.075f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+8 inches", "Specifications");
				}
				else if (GUI.Button(new Rect(0.05f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.075f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+8 inches", "Specifications"))
				{
					Memory.PartIndex = 4;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
			}
			else
			{
				if (Memory.PartIndex == 5)
				{
					GUI.Label(new Rect(0.05f * Screen.width, 0.405f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.075f * Screen.width, 0.3975f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+2 inches", "Specifications");
				}
				else if (GUI.Button(new Rect(0.05f * Screen.width, 0.405f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.075f * Screen.width, 0.3975f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+2 inches", "Specifications"))
				{
					Memory.PartIndex = 5;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				if (Memory.PartIndex == 6)
				{
					GUI.Label(new Rect(0.05f * Screen.width, 0.46f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.075f * Screen.width, 0.4525f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+4 inches", "Specifications");
				}
				else if (GUI.Button(new Rect(0.05f * Screen.width, 0.46f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.075f * Screen.width, 0.4525f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+4 inches", "Specifications"))
				{
					Memory.PartIndex = 6;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				if (Memory.PartIndex == 7)
				{
					GUI.Label(new Rect(0.05f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.075f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+6 inches", "Specifications");
				}
				else if (GUI.Button(new Rect(0.05f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.075f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+6 inches", "Specifications"))
				{
					Memory.PartIndex = 7;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				if (Memory.PartIndex == 8)
				{
					GUI.Label(new Rect(0.05f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label(new Rect(0.075f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+8 inches", "Specifications");
				}
				else if (GUI.Button(new Rect(0.05f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff") | GUI.Button(new Rect(0.075f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+8 inches", "Specifications"))
				{
					Memory.PartIndex = 8;
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
			}
			// Left moves from the single family to the double family. It lands on the fitted
			// double height if digit 39 is 1–4, and otherwise keeps the same height: 7 goes to 3.
			if (Memory.PartIndex > 4 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
			{
				if (Memory.VehicleID.Substring(39, 1) == "1")
				{
					Memory.PartIndex = 1;
				}
				else if (Memory.VehicleID.Substring(39, 1) == "2")
				{
					Memory.PartIndex = 2;
				}
				else if (Memory.VehicleID.Substring(39, 1) == "3")
				{
					Memory.PartIndex = 3;
				}
				else if (Memory.VehicleID.Substring(39, 1) == "4")
				{
					Memory.PartIndex = 4;
				}
				else
				{
					Memory.PartIndex -= 4;
				}
			}
			// Right mirrors the left arrow. It lands on the fitted single height if digit 39 is
			// 5–8, and otherwise adds 4, so 2 goes to 6.
			if (Memory.PartIndex < 5 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
			{
				if (Memory.VehicleID.Substring(39, 1) == "5")
				{
					Memory.PartIndex = 5;
				}
				else if (Memory.VehicleID.Substring(39, 1) == "6")
				{
					Memory.PartIndex = 6;
				}
				else if (Memory.VehicleID.Substring(39, 1) == "7")
				{
					Memory.PartIndex = 7;
				}
				else if (Memory.VehicleID.Substring(39, 1) == "8")
				{
					Memory.PartIndex = 8;
				}
				else
				{
					Memory.PartIndex += 4;
				}
			}
			// The preview puts the browsed height at character 39.
			ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
			// Both families cost the same, 1 gold or 500 cash, and differ only in name.
			if (Memory.PartIndex < 5)
			{
				this.PartName = "Double";
				this.GoldPrice = 1;
				this.CashPrice = 500;
			}
			else if (Memory.PartIndex > 4)
			{
				this.PartName = "Single";
				this.GoldPrice = 1;
				this.CashPrice = 500;
			}
			bool owned = false;
			GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
			if (Memory.PartIndex < 5)
			{
				// Double bars count as in inventory for any inventory digit from 1 to 8, so owning
				// single bars also covers doubles. The < 9 bound leaves digit 9 out of the range.
				// No double height may be fitted, or the Owned branch applies.
				if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) < 9 && Memory.VehicleID.Substring(39, 1) != "1" && Memory.VehicleID.Substring(39, 1) != "2" && Memory.VehicleID.Substring(39, 1) != "3" && Memory.VehicleID.Substring(39, 1) != "4")
				{
					owned = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(39, 1) != "1" && Memory.VehicleID.Substring(39, 1) != "2" && Memory.VehicleID.Substring(39, 1) != "3" && Memory.VehicleID.Substring(39, 1) != "4")
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
					{
						Memory.GoldCash -= this.GoldPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				else if (Memory.VehicleID.Substring(39, 1) == "1" || Memory.VehicleID.Substring(39, 1) == "2" || Memory.VehicleID.Substring(39, 1) == "3" || Memory.VehicleID.Substring(39, 1) == "4")
				{
					// Any fitted double height shows Owned with Remove, which writes "0" to
					// character 39. Update has already raised the inventory to the fitted digit,
					// so the bars can be reinstalled from Inventory afterwards.
					owned = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + "0" + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				else
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
					{
						Memory.GameScreen = "Gold";
					}
				}
				if (owned)
				{
					return;
				}
				GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
				// The wheelie-bar cash purchase has no progression lock. The button shows whenever
				// no double height is fitted, and this code is reached only when the part is not
				// owned.
				if (Memory.VehicleID.Substring(39, 1) != "1" && Memory.VehicleID.Substring(39, 1) != "2" && Memory.VehicleID.Substring(39, 1) != "3" && Memory.VehicleID.Substring(39, 1) != "4" && GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					if (Memory.ModCash >= this.CashPrice)
					{
						Memory.ModCash -= this.CashPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
					else if (Memory.GoldCash >= this.GoldPrice)
					{
						MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
					}
					else
					{
						MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
					}
				}
			}
			else
			{
				// Single bars need an inventory digit of 5–8, and no single height may be fitted.
				// A fitted double height does not block them.
				if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) < 9 && Memory.VehicleID.Substring(39, 1) != "5" && Memory.VehicleID.Substring(39, 1) != "6" && Memory.VehicleID.Substring(39, 1) != "7" && Memory.VehicleID.Substring(39, 1) != "8")
				{
					owned = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(39, 1) != "5" && Memory.VehicleID.Substring(39, 1) != "6" && Memory.VehicleID.Substring(39, 1) != "7" && Memory.VehicleID.Substring(39, 1) != "8")
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
					{
						Memory.GoldCash -= this.GoldPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				else if (Memory.VehicleID.Substring(39, 1) == "5" || Memory.VehicleID.Substring(39, 1) == "6" || Memory.VehicleID.Substring(39, 1) == "7" || Memory.VehicleID.Substring(39, 1) == "8")
				{
					owned = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + "0" + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
				}
				else
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
					{
						Memory.GameScreen = "Gold";
					}
				}
				if (owned)
				{
					return;
				}
				GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
				if (Memory.VehicleID.Substring(39, 1) != "5" && Memory.VehicleID.Substring(39, 1) != "6" && Memory.VehicleID.Substring(39, 1) != "7" && Memory.VehicleID.Substring(39, 1) != "8" && GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					if (Memory.ModCash >= this.CashPrice)
					{
						Memory.ModCash -= this.CashPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
					}
					else if (Memory.GoldCash >= this.GoldPrice)
					{
						MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
					}
					else
					{
						MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
					}
				}
			}
		}
		else if (Memory.GameScreen == "ChassisBrakes")
		{
			// Two panels are drawn. The left one shows parachutes, chosen by the ChuteType field
			// (1 single, 2 dual). The right one shows brake packages 1–3 held in Memory.PartIndex.
			// Both write character 44: packages store 1–3, the single chute stores 4, and dual
			// chutes store 5.
			bool chuteOwned = false;
			// chuteOwned hides the cash offer in the parachute panel only. It is separate from the
			// owned flag that the brake panel uses below.
			if (this.ChuteType == 1)
			{
				// The right arrow flips to the dual panel. Because the dual panel is tested with a
				// separate if, it also draws in this same pass.
				if (GUI.Button(new Rect(0.183f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
				{
					this.ChuteType = 2;
				}
				GUI.Label(new Rect(0.052f * Screen.width, 0.155f * Screen.height, 0.11f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Brakes4");
				GUI.Label(new Rect(0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Single Parachute", "MainTitle");
				GUI.Label(new Rect(0.012f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Required > 150 mph", "PartsText");
				// The single chute counts as in inventory when digit 44 is 4 or 5, so owning dual
				// chutes also covers the single. Install sets PartIndex to 3, so the brake panel
				// drawn later in this pass shows the top package.
				if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(44, 1)) == 4 && Memory.VehicleID.Substring(44, 1) != "4")
				{
					chuteOwned = true;
					GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						// On this screen the preview changes only in these parachute actions. Each
						// one copies the new fitted id, so Update requests a rebuild. Brake
						// package changes further down update only the fitted id.
						Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						Memory.PartIndex = 3;
					}
				}
				else if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(44, 1)) == 5 && Memory.VehicleID.Substring(44, 1) != "4")
				{
					chuteOwned = true;
					GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						Memory.PartIndex = 3;
					}
				}
				else if (Memory.GoldCash >= 5 && Memory.VehicleID.Substring(44, 1) != "4")
				{
					// The gold price is fixed at 5 here instead of coming from GoldPrice, which
					// the brake panel sets.
					GUI.Label(new Rect(0.033f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$5 Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
					{
						Memory.GoldCash -= 5;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						Memory.PartIndex = 3;
					}
				}
				else if (Memory.VehicleID.Substring(44, 1) == "4")
				{
					chuteOwned = true;
					GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					// Removing the single chute writes "3", leaving the top brake package fitted.
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "3" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 44) + "3" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						Memory.PartIndex = 3;
					}
				}
				else
				{
					GUI.Label(new Rect(0.033f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$5 Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
					{
						Memory.GameScreen = "Gold";
					}
				}
				// The single-chute cash purchase is not gated by inventory. The 2500 is checked on
				// click, and the pop-up then depends on whether 5 gold would cover it.
				if (!chuteOwned)
				{
					GUI.Label(new Rect(0.033f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$2500 Cash", "CashLabel");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
					{
						if (Memory.ModCash >= 2500)
						{
							Memory.ModCash -= 2500;
							Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
							ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
							Memory.PartIndex = 3;
						}
						else if (Memory.GoldCash >= 5)
						{
							MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
						}
						else
						{
							MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
						}
					}
				}
			}
			// This is a separate if rather than an else. When the right arrow above sets ChuteType
			// to 2, the dual panel draws in the same pass as the single panel.
			if (this.ChuteType == 2)
			{
				if (GUI.Button(new Rect(-0.007f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
				{
					this.ChuteType = 1;
				}
				GUI.Label(new Rect(0.017f * Screen.width, 0.155f * Screen.height, 0.11f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Brakes4");
				GUI.Label(new Rect(0.1f * Screen.width, 0.155f * Screen.height, 0.11f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Brakes4");
				GUI.Label(new Rect(0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Dual Parachutes", "MainTitle");
				GUI.Label(new Rect(0.012f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Required > 200 mph", "PartsText");
				// Dual chutes count as in inventory only when the inventory digit is exactly 5.
				// The gold price is 10 and the cash price 5000.
				if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(44, 1)) == 5 && Memory.VehicleID.Substring(44, 1) != "5")
				{
					chuteOwned = true;
					GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "5" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 44) + "5" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						Memory.PartIndex = 3;
					}
				}
				else if (Memory.GoldCash >= 10 && Memory.VehicleID.Substring(44, 1) != "5")
				{
					GUI.Label(new Rect(0.033f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$10 Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
					{
						Memory.GoldCash -= 10;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "5" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 44) + "5" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						Memory.PartIndex = 3;
					}
				}
				else if (Memory.VehicleID.Substring(44, 1) == "5")
				{
					chuteOwned = true;
					GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						// Removing dual chutes steps down to the single chute, "4", rather than to
						// a brake package.
						Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
						Memory.PartIndex = 3;
					}
				}
				else
				{
					GUI.Label(new Rect(0.033f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$10 Gold", "GoldLabel");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
					{
						Memory.GameScreen = "Gold";
					}
				}
				if (!chuteOwned)
				{
					GUI.Label(new Rect(0.033f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$5000 Cash", "CashLabel");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
					{
						if (Memory.ModCash >= 5000)
						{
							Memory.ModCash -= 5000;
							Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "5" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
							ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 44) + "5" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
							Memory.PartIndex = 3;
						}
						else if (Memory.GoldCash >= 10)
						{
							MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
						}
						else
						{
							MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
						}
					}
				}
			}
			// The right-hand image follows PartIndex for 1–3. Any other value shows the top
			// package image.
			if (Memory.PartIndex == 1 || Memory.PartIndex == 2 || Memory.PartIndex == 3)
			{
				GUI.Label(new Rect(0.833f * Screen.width, 0.155f * Screen.height, 0.11f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Brakes" + Memory.PartIndex.ToString("0"));
			}
			else
			{
				GUI.Label(new Rect(0.833f * Screen.width, 0.155f * Screen.height, 0.11f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Brakes3");
			}
			GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Brake Packages", "MainTitle");
			// The arrows move through packages 1–3 one at a time. For values outside that range,
			// the name and prices keep whatever was assigned earlier.
			if (Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
			{
				Memory.PartIndex--;
			}
			if (Memory.PartIndex < 3 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
			{
				Memory.PartIndex++;
			}
			// Package prices: Disk Brake Upgrade costs 1 gold or 500 cash, Vented Rotors 2 gold or
			// 1000 cash, and Dual Caliper 3 gold or 2000 cash.
			if (Memory.PartIndex == 1)
			{
				this.PartName = "Disk Brake Upgrade";
				this.GoldPrice = 1;
				this.CashPrice = 500;
			}
			else if (Memory.PartIndex == 2)
			{
				this.PartName = "Vented Rotors";
				this.GoldPrice = 2;
				this.CashPrice = 1000;
			}
			else if (Memory.PartIndex == 3)
			{
				this.PartName = "Dual Caliper";
				this.GoldPrice = 3;
				this.CashPrice = 2000;
			}
			bool owned = false;
			GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
			// A fitted parachute digit, 4 or 5, counts as package 3 being installed.
			if (Memory.VehicleID.Substring(44, 1) == "4" && Memory.PartIndex == 3)
			{
				owned = true;
				GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
				GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
			}
			else if (Memory.VehicleID.Substring(44, 1) == "5" && Memory.PartIndex == 3)
			{
				owned = true;
				GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
				GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
			}
			else if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(44, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(44, 1) != Memory.PartIndex.ToString("0"))
			{
				owned = true;
				GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
				{
					Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
				}
			}
			else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(44, 1) != Memory.PartIndex.ToString("0"))
			{
				GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					Memory.GoldCash -= this.GoldPrice;
					Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
				}
			}
			else if (Memory.VehicleID.Substring(44, 1) == Memory.PartIndex.ToString("0"))
			{
				owned = true;
				GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
				GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
			}
			else if (Memory.VehicleID.Substring(44, 1) == "4" && Memory.PartIndex == 3)
			{
				owned = true;
				GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
				GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
			}
			else
			{
				GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
				{
					Memory.GameScreen = "Gold";
				}
			}
			if (owned)
			{
				return;
			}
			GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
			// Cash opens only the next package: inventory 1 allows packages 1–2, and inventory 0
			// allows only 1.
			if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(44, 1)) + 1 >= Memory.PartIndex)
			{
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					if (Memory.ModCash >= this.CashPrice)
					{
						Memory.ModCash -= this.CashPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
					}
					else if (Memory.GoldCash >= this.GoldPrice)
					{
						MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
					}
					else
					{
						MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
					}
				}
			}
			else if (Memory.VehicleID.Substring(44, 1) != Memory.PartIndex.ToString("0"))
			{
				GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
			}
			else
			{
				GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
			}
		}
		else if (Memory.GameScreen == "ChassisTires")
		{
			// Wheels items 1–13 pair up as standard and premium: odd indices are standard, even
			// are premium, and 13 is a premium beadlock. wheelNumber is the wheel style number, (index +
			// 1) / 2. For example, index 7 gives wheelNumber 4.
			GUI.Label(new Rect(0.052f * Screen.width, 0.155f * Screen.height, 0.12f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Wheels" + Memory.PartIndex.ToString("0"));
			// The left panel browses wheels with Memory.PartIndex, and the right panel browses
			// rear tires with ChassisMenu.PartIndex, so the two choices move independently.
			GUI.Label(new Rect(0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Wheels", "MainTitle");
			if (Memory.PartIndex > 1 && GUI.Button(new Rect(-0.007f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
			{
				Memory.PartIndex--;
			}
			if (Memory.PartIndex < 13 && GUI.Button(new Rect(0.183f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
			{
				Memory.PartIndex++;
			}
			int wheelNumber;
			if (Memory.PartIndex == 1 || Memory.PartIndex == 2)
			{
				wheelNumber = 1;
			}
			else if (Memory.PartIndex == 3 || Memory.PartIndex == 4)
			{
				wheelNumber = 2;
			}
			else if (Memory.PartIndex == 5 || Memory.PartIndex == 6)
			{
				wheelNumber = 3;
			}
			else if (Memory.PartIndex == 7 || Memory.PartIndex == 8)
			{
				wheelNumber = 4;
			}
			else if (Memory.PartIndex == 9 || Memory.PartIndex == 10)
			{
				wheelNumber = 5;
			}
			else if (Memory.PartIndex == 11 || Memory.PartIndex == 12)
			{
				wheelNumber = 6;
			}
			else
			{
				wheelNumber = 7;
			}
			// PartName still holds the wheel name assigned at the end of the previous pass. This
			// branch overwrites it with the tire name before the right-hand label, then with the
			// wheel name again afterwards, so one field serves both panels. After an arrow click,
			// the left label and GoldPrice lag by one pass.
			GUI.Label(new Rect(0.012f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
			// For standard wheels, the style digit goes to character 41 with "0" at 42. They are
			// priced in cash through GoldPrice, which is 500 for them. PremiumWheels holds one
			// flag per index, "1" once that index is bought.
			if (Memory.PartIndex == 1 || Memory.PartIndex == 3 || Memory.PartIndex == 5 || Memory.PartIndex == 7 || Memory.PartIndex == 9 || Memory.PartIndex == 11)
			{
				// The buy offer shows when this style is not fitted at 41 and its flag is not set.
				// Example: index 5 gives style 3; with flag character 4 at "0" and fitted digit 41
				// at "2", Purchase costs 500 cash, writes "30" into 41–42 and sets the flag.
				if (Memory.VehicleID.Substring(41, 1) != wheelNumber.ToString("0") && Memory.PremiumWheels.Substring(Memory.PartIndex - 1, 1) != "1")
				{
					GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Cash", "CashLabel");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
					{
						if (Memory.ModCash >= this.GoldPrice)
						{
							Memory.ModCash -= this.GoldPrice;
							Memory.VehicleID = string.Concat(new object[]
							{
								Memory.VehicleID.Substring(0, 41),
								wheelNumber,
								"0",
								Memory.VehicleID.Substring(43, Memory.VehicleID.Length - 43)
							});
							// The flag is set at position PartIndex − 1, and PremiumWheels keeps
							// its length. The string must be at least PartIndex characters long.
							Memory.PremiumWheels = Memory.PremiumWheels.Substring(0, Memory.PartIndex - 1) + "1" + Memory.PremiumWheels.Substring(Memory.PartIndex, Memory.PremiumWheels.Length - Memory.PartIndex);
						}
						else
						{
							MainMenu.PopUpText = "Not Enough Cash.";
						}
					}
				}
				else if (Memory.VehicleID.Substring(41, 1) != wheelNumber.ToString("0") && Memory.PremiumWheels.Substring(Memory.PartIndex - 1, 1) == "1")
				{
					GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
					if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						// Install fits a bought standard wheel at no cost, clearing any premium
						// digit at 42.
						Memory.VehicleID = string.Concat(new object[]
						{
							Memory.VehicleID.Substring(0, 41),
							wheelNumber,
							"0",
							Memory.VehicleID.Substring(43, Memory.VehicleID.Length - 43)
						});
					}
				}
				else
				{
					// This branch is reached when the style digit at 41 already matches, whether
					// or not the flag is set.
					GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					GUI.Label(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
				}
			}
			else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(42, 1) != wheelNumber.ToString("0") && Memory.PremiumWheels.Substring(Memory.PartIndex - 1, 1) != "1")
			{
				// Premium and beadlock wheels, meaning every index other than the odd ones 1–11,
				// cost gold. They are stored as "0" at 41 with the style at 42. The check uses
				// character 42 and the flag for this index.
				GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
				if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					Memory.GoldCash -= this.GoldPrice;
					// string.Concat over objects turns wheelNumber into its digit, producing the
					// same two characters as the formatted preview.
					Memory.VehicleID = string.Concat(new object[]
					{
						Memory.VehicleID.Substring(0, 41),
						"0",
						wheelNumber,
						Memory.VehicleID.Substring(43, Memory.VehicleID.Length - 43)
					});
					Memory.PremiumWheels = Memory.PremiumWheels.Substring(0, Memory.PartIndex - 1) + "1" + Memory.PremiumWheels.Substring(Memory.PartIndex, Memory.PremiumWheels.Length - Memory.PartIndex);
				}
			}
			else if (Memory.VehicleID.Substring(42, 1) != wheelNumber.ToString("0") && Memory.PremiumWheels.Substring(Memory.PartIndex - 1, 1) == "1")
			{
				GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
				if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
				{
					// Installing a bought premium wheel writes the style at 42 and clears 41, with
					// no gold spent.
					Memory.VehicleID = string.Concat(new object[]
					{
						Memory.VehicleID.Substring(0, 41),
						"0",
						wheelNumber,
						Memory.VehicleID.Substring(43, Memory.VehicleID.Length - 43)
					});
				}
			}
			else if (Memory.VehicleID.Substring(42, 1) == wheelNumber.ToString("0") && Memory.PremiumWheels.Substring(Memory.PartIndex - 1, 1) == "1")
			{
				// Shown as installed only when both the style at 42 and this index's flag match.
				GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
				GUI.Label(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
			}
			else
			{
				GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
				if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
				{
					Memory.GameScreen = "Gold";
				}
			}
			// Rear tires use ChassisMenu.PartIndex, 1–3, which is stored at 43 as PartNumber 0–2.
			// The transmission's module browser shares it up to 4, which is brought back to 3.
			if (ChassisMenu.PartIndex > 3)
			{
				ChassisMenu.PartIndex = 3;
			}
			// The tire image is named from the clamped index, "Tires1" to "Tires3".
			GUI.Label(new Rect(0.828f * Screen.width, 0.155f * Screen.height, 0.12f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Tires" + ChassisMenu.PartIndex.ToString("0"));
			GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Rear Tires", "MainTitle");
			if (ChassisMenu.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
			{
				ChassisMenu.PartIndex--;
			}
			if (ChassisMenu.PartIndex < 3 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
			{
				ChassisMenu.PartIndex++;
			}
			// PartNumber is the tire digit 0–2 for character 43: street tires 0, radials 1, slicks
			// 2.
			this.PartNumber = ChassisMenu.PartIndex - 1;
			// Street tires are free, and radials and slicks cost 500 cash each. Tires have no gold
			// price.
			if (ChassisMenu.PartIndex == 1)
			{
				this.PartName = "Street Tires";
				this.CashPrice = 0;
			}
			else if (ChassisMenu.PartIndex == 2)
			{
				this.PartName = "Drag Radials";
				this.CashPrice = 500;
			}
			else if (ChassisMenu.PartIndex == 3)
			{
				this.PartName = "Drag Slicks";
				this.CashPrice = 500;
			}
			GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
			if (Memory.PartIndex == 1 || Memory.PartIndex == 3 || Memory.PartIndex == 5 || Memory.PartIndex == 7 || Memory.PartIndex == 9 || Memory.PartIndex == 11)
			{
				// The preview combines the browsed wheel (standard at 41 with "0" at 42, premium
				// the other way round) with the browsed tire at 43, so the car rebuilds with both.
				ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 41) + wheelNumber.ToString("0") + "0" + this.PartNumber.ToString("0") + Memory.VehicleID.Substring(44, Memory.VehicleID.Length - 44);
				this.PartName = "Standard Wheel " + wheelNumber;
				this.GoldPrice = 500;
			}
			else if (Memory.PartIndex == 2 || Memory.PartIndex == 4 || Memory.PartIndex == 6 || Memory.PartIndex == 8 || Memory.PartIndex == 10)
			{
				ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 41) + "0" + wheelNumber.ToString("0") + this.PartNumber.ToString("0") + Memory.VehicleID.Substring(44, Memory.VehicleID.Length - 44);
				this.PartName = "Premium Wheel " + wheelNumber;
				this.GoldPrice = 1;
			}
			else if (Memory.PartIndex == 12)
			{
				ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 41) + "0" + wheelNumber.ToString("0") + this.PartNumber.ToString("0") + Memory.VehicleID.Substring(44, Memory.VehicleID.Length - 44);
				this.PartName = "Gold Beadlocks";
				this.GoldPrice = 3;
			}
			else
			{
				ChassisMenu.VehicleID = Memory.VehicleID.Substring(0, 41) + "0" + wheelNumber.ToString("0") + this.PartNumber.ToString("0") + Memory.VehicleID.Substring(44, Memory.VehicleID.Length - 44);
				this.PartName = "Red Beadlocks";
				this.GoldPrice = 3;
			}
			GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
			// Tires have no inventory, so each switch to a different tire costs CashPrice again,
			// and street tires cost 0. The fitted tire shows Installed instead of a button.
			if (Memory.VehicleID.Substring(43, 1) != this.PartNumber.ToString("0"))
			{
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					if (Memory.ModCash >= this.CashPrice)
					{
						Memory.ModCash -= this.CashPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 43) + this.PartNumber.ToString("0") + Memory.VehicleID.Substring(44, Memory.VehicleID.Length - 44);
					}
					else
					{
						MainMenu.PopUpText = "Not Enough Cash.";
					}
				}
			}
			else
			{
				GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
			}
		}
		else if (Memory.GameScreen == "ChassisTrans")
		{
			// At widths 1024 and 2048, the background is drawn at identity scale. The GUI matrix
			// then shifts everything drawn afterwards down by 10% of the height and squeezes it to
			// 80% vertically, so the rest of this screen is laid out in that transformed space.
			if (Screen.width == 1024 || Screen.width == 2048)
			{
				GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(1f, 1f, 1f));
				GUI.Label(new Rect(0f, 0.044f * Screen.height, Screen.width, 0.76f * Screen.height), string.Empty, "TransmissionBackground");
				GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0.1f * Screen.height, 0f), Quaternion.identity, new Vector3(1f, 0.8f, 1f));
			}
			else
			{
				GUI.Label(new Rect(0f, 0.044f * Screen.height, Screen.width, 0.72f * Screen.height), string.Empty, "TransmissionBackground");
			}
			GUI.Label(new Rect(0.012f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrameReversed");
			GUI.Label(new Rect(0.788f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrame");
			// PartIndex 2 and 4 are stall converters whose modules are RPM chips, and every other
			// transmission uses gear modules. This is the same split DropTrigger uses.
			if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
			{
				GUI.Label(new Rect(0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "RPM Modules", "MainTitle");
			}
			else
			{
				GUI.Label(new Rect(0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Gear Modules", "MainTitle");
			}
			// ChassisMenu.PartIndex pages through the module list from 1 to 4. The page text
			// depends on both indices.
			if (ChassisMenu.PartIndex > 1 && GUI.Button(new Rect(-0.007f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
			{
				ChassisMenu.PartIndex--;
			}
			if (ChassisMenu.PartIndex < 4 && GUI.Button(new Rect(0.183f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
			{
				ChassisMenu.PartIndex++;
			}
			// Page text: gear sets for transmissions, or RPM chip ranges for 2 and 4. Any index
			// outside 1–4 leaves the text empty.
			string text = string.Empty;
			if (ChassisMenu.PartIndex == 1 && Memory.PartIndex != 2 && Memory.PartIndex != 4)
			{
				text = "Close Ratio\nGear Sets";
			}
			else if (ChassisMenu.PartIndex == 2 && Memory.PartIndex != 2 && Memory.PartIndex != 4)
			{
				text = "1st & 2nd\nGear Sets #1";
			}
			else if (ChassisMenu.PartIndex == 3 && Memory.PartIndex != 2 && Memory.PartIndex != 4)
			{
				text = "1st & 2nd\nGear Sets #2";
			}
			else if (ChassisMenu.PartIndex == 4 && Memory.PartIndex != 2 && Memory.PartIndex != 4)
			{
				text = "3rd, 4th, 5th\n& 6th Gear Sets";
			}
			else if (ChassisMenu.PartIndex == 1)
			{
				text = "2000 to 3800\nRPM Chips";
			}
			else if (ChassisMenu.PartIndex == 2)
			{
				text = "4000 to 5800\nRPM Chips";
			}
			else if (ChassisMenu.PartIndex == 3)
			{
				text = "6000 to 7800\nRPM Chips";
			}
			else if (ChassisMenu.PartIndex == 4)
			{
				text = "8000 to 9800\nRPM Chips";
			}
			if (Screen.width == 1024 || Screen.width == 2048)
			{
				GUI.Label(new Rect(0.012f * Screen.width, 0.155f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), text, "MainTitle");
			}
			else
			{
				GUI.Label(new Rect(0.012f * Screen.width, 0.18f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), text, "MainTitle");
			}
			// Each title is drawn twice: the shadow style first, offset slightly right and down,
			// then the main style on top.
			GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description", "TitleShadow");
			GUI.Label(new Rect(0.234f * Screen.width, 0.11f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description", "Title");
			GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty, "Underscore");
			if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
			{
				GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Custom RPM Limits", "TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.31f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Custom RPM Limits", "Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.21f * Screen.width, 0.04f * Screen.height), string.Empty, "Underscore");
			}
			else
			{
				GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Custom Gear Ratios", "TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.31f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Custom Gear Ratios", "Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.225f * Screen.width, 0.04f * Screen.height), string.Empty, "Underscore");
			}
			// PartDescription is assigned further down in this pass, so the text shown here is the
			// previous pass's value and lags one pass after a transmission arrow click.
			GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBodyShadow");
			GUI.Label(new Rect(0.234f * Screen.width, 0.23f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBody");
			GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), "Drag Standard Modules To Spaces Below Or Tap Each For Custom Keyboard Gear Ratio Entry.", "TextBodyShadow");
			GUI.Label(new Rect(0.234f * Screen.width, 0.43f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), "Drag Standard Modules To Spaces Below Or Tap Each For Custom Keyboard Gear Ratio Entry.", "TextBody");
			// Indices 1, 3 and 5 use their own "Trans" images and one rect. Indices 2 and 4 each
			// get their own rect. Indices 6 and 8 show "Trans6".
			if (Memory.PartIndex == 1 || Memory.PartIndex == 3 || Memory.PartIndex == 5)
			{
				GUI.Label(new Rect(0.813f * Screen.width, 0.16f * Screen.height, 0.15f * Screen.width, 0.1f * Screen.height * 1.78f), string.Empty, "Trans" + Memory.PartIndex.ToString("0"));
			}
			else if (Memory.PartIndex == 2)
			{
				GUI.Label(new Rect(0.833f * Screen.width, 0.15f * Screen.height, 0.12f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Trans" + Memory.PartIndex.ToString("0"));
			}
			else if (Memory.PartIndex == 4)
			{
				GUI.Label(new Rect(0.838f * Screen.width, 0.155f * Screen.height, 0.11f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Trans" + Memory.PartIndex.ToString("0"));
			}
			else if (Memory.PartIndex == 6 || Memory.PartIndex == 8)
			{
				GUI.Label(new Rect(0.83f * Screen.width, 0.175f * Screen.height, 0.12f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Trans6");
			}
			else
			{
				// The remaining indices show "Trans6" with a negative width measured from 0.95 of
				// the screen width, covering the same span, 0.83 to 0.95, as the rect for 6 and 8.
				GUI.Label(new Rect(0.95f * Screen.width, 0.175f * Screen.height, -0.12f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Trans6");
			}
			GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Transmission", "MainTitle");
			// Changing the transmission resets the module page to 1. The arrows span indices 1–9.
			if (Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
			{
				ChassisMenu.PartIndex = 1;
				Memory.PartIndex--;
			}
			if (Memory.PartIndex < 9 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
			{
				ChassisMenu.PartIndex = 1;
				Memory.PartIndex++;
			}
			// Prices for 1–5 are fixed: the strip trans costs 1 gold or 1500 cash, the strip stall
			// 1 or 500, the race trans 2 or 3500, the race stall 2 or 1250, and the clutchless
			// trans 3 or 5000.
			if (Memory.PartIndex == 1)
			{
				this.PartName = "Street / Strip Trans";
				this.PartDescription = "3 Speed Transmission with Adjustable Gear Sets.";
				this.GoldPrice = 1;
				this.CashPrice = 1500;
			}
			else if (Memory.PartIndex == 2)
			{
				this.PartName = "Street / Strip Stall";
				this.PartDescription = "High Performance Stall Converter.";
				this.GoldPrice = 1;
				this.CashPrice = 500;
			}
			else if (Memory.PartIndex == 3)
			{
				this.PartName = "Full Race Trans";
				this.PartDescription = "3 Speed Racing Transmission with Trans Brake.";
				this.GoldPrice = 2;
				this.CashPrice = 3500;
			}
			else if (Memory.PartIndex == 4)
			{
				this.PartName = "Full Race Stall";
				this.PartDescription = "Racing Stall Converter.";
				this.GoldPrice = 2;
				this.CashPrice = 1250;
			}
			else if (Memory.PartIndex == 5)
			{
				this.PartName = "Clutchless Trans";
				this.PartDescription = "Full Race Transmission with 3 Gears.";
				this.GoldPrice = 3;
				this.CashPrice = 5000;
			}
			else if (Memory.PartIndex == 6 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 5)
			{
				// Modules 6–9 add gears to a transmission whose inventory digit 51 is 5 or more,
				// and the price drops by one step for each gear already owned. Example: browsing 8
				// with inventory 6 shows "Add 4th and 5th" at 2 gold or 2000 cash. With an
				// inventory outside 5–7, browsing 8 shows full price: 6 gold or 8000 cash.
				this.PartName = "3 Speed Module";
				this.PartDescription = "Add 3rd Gear Module.";
				this.GoldPrice = 1;
				this.CashPrice = 1000;
			}
			else if (Memory.PartIndex == 6)
			{
				this.PartName = "3 Speed Module";
				this.PartDescription = "Full Race Transmission with 3 Gears.";
				this.GoldPrice = 4;
				this.CashPrice = 6000;
			}
			else if (Memory.PartIndex == 7 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 5)
			{
				this.PartName = "4 Speed Module";
				this.PartDescription = "Add 3rd and 4th Gear Modules.";
				this.GoldPrice = 2;
				this.CashPrice = 2000;
			}
			else if (Memory.PartIndex == 7 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 6)
			{
				this.PartName = "4 Speed Module";
				this.PartDescription = "Add 4th Gear Module.";
				this.GoldPrice = 1;
				this.CashPrice = 1000;
			}
			else if (Memory.PartIndex == 7)
			{
				this.PartName = "4 Speed Module";
				this.PartDescription = "Full Race Transmission with 4 Gears.";
				this.GoldPrice = 5;
				this.CashPrice = 7000;
			}
			else if (Memory.PartIndex == 8 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 5)
			{
				this.PartName = "5 Speed Module";
				this.PartDescription = "Add 3rd, 4th and 5th Gear Modules.";
				this.GoldPrice = 3;
				this.CashPrice = 3000;
			}
			else if (Memory.PartIndex == 8 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 6)
			{
				this.PartName = "5 Speed Module";
				this.PartDescription = "Add 4th and 5th Gear Modules.";
				this.GoldPrice = 2;
				this.CashPrice = 2000;
			}
			else if (Memory.PartIndex == 8 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 7)
			{
				this.PartName = "5 Speed Module";
				this.PartDescription = "Add 5th Gear Module.";
				this.GoldPrice = 1;
				this.CashPrice = 1000;
			}
			else if (Memory.PartIndex == 8)
			{
				this.PartName = "5 Speed Module";
				this.PartDescription = "Full Race Transmission with 5 Gears.";
				this.GoldPrice = 6;
				this.CashPrice = 8000;
			}
			else if (Memory.PartIndex == 9 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 5)
			{
				this.PartName = "6 Speed Module";
				this.PartDescription = "Add 3rd, 4th, 5th and 6th Gear Modules.";
				this.GoldPrice = 4;
				this.CashPrice = 4000;
			}
			else if (Memory.PartIndex == 9 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 6)
			{
				this.PartName = "6 Speed Module";
				this.PartDescription = "Add 4th, 5th and 6th Gear Modules.";
				this.GoldPrice = 3;
				this.CashPrice = 3000;
			}
			else if (Memory.PartIndex == 9 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 7)
			{
				this.PartName = "6 Speed Module";
				this.PartDescription = "Add 5th and 6th Gear Modules.";
				this.GoldPrice = 2;
				this.CashPrice = 2000;
			}
			else if (Memory.PartIndex == 9 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 8)
			{
				this.PartName = "6 Speed Module";
				this.PartDescription = "Add 6th Gear Module.";
				this.GoldPrice = 1;
				this.CashPrice = 1000;
			}
			else if (Memory.PartIndex == 9)
			{
				this.PartName = "6 Speed Module";
				this.PartDescription = "Full Race Transmission with 6 Gears.";
				this.GoldPrice = 7;
				this.CashPrice = 9000;
			}
			bool owned = false;
			GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
			// Inventory path: inventory digit 51 is at least the browsed index, and the browsed
			// index is not the fitted one. Within it, some fitted digits count as this part being
			// installed: 1 with 2 fitted, 2 with 3, 3 with 4, and 4 or 5 with anything from 5 up.
			// Example: fitted 3 and browsing 2 shows Owned, Installed.
			if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(51, 1) != Memory.PartIndex.ToString("0"))
			{
				owned = true;
				// These installed cases show labels only, with no button.
				if (Memory.PartIndex == 1 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) == 2)
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
				}
				else if (Memory.PartIndex == 2 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) == 3)
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
				}
				else if (Memory.PartIndex == 3 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) == 4)
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
				}
				else if (Memory.PartIndex == 4 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 5)
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
				}
				else if (Memory.PartIndex == 5 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 5)
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
				}
				else if (Memory.PartIndex == 6 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 6)
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					// When the fitted module count is at or above the browsed one, Remove is
					// offered. It lowers the browse index by one and writes the fixed block for
					// that lower index into characters 51–70. The block's first character equals
					// that lower index, so digit 51 drops with it.
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						Memory.PartIndex--;
						// The 20-character block replaces characters 51–70 exactly, covering digit
						// 51, character 52 and the six three-digit gear fields that DropTrigger
						// writes. Any custom gear values there are discarded.
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "53252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
				}
				else if (Memory.PartIndex == 7 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 7)
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						Memory.PartIndex--;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "63252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
				}
				else if (Memory.PartIndex == 8 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 8)
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						Memory.PartIndex--;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "74252188148100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
				}
				else if (Memory.PartIndex == 9 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 9)
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						Memory.PartIndex--;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "85266208150122100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
				}
				else
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						// Stall converters (2 and 4) change only digit 51 and keep the gear
						// fields. Every other index writes its full default block, which resets
						// custom gears.
						if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(52, Memory.VehicleID.Length - 52);
						}
						else if (Memory.PartIndex == 1)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "13252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 3)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "33252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 5)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "53252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 6)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "63252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 7)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "74252188148100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 8)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "85266208150122100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 9)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "96274212173145127100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
					}
				}
			}
			else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(51, 1) != Memory.PartIndex.ToString("0"))
			{
				GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					Memory.GoldCash -= this.GoldPrice;
					// A gold purchase writes the same digit or block as Install, and the inventory
					// digit follows on the next Update.
					if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(52, Memory.VehicleID.Length - 52);
					}
					else if (Memory.PartIndex == 1)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "13252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 3)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "33252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 5)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "53252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 6)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "63252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 7)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "74252188148100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 8)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "85266208150122100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 9)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "96274212173145127100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					// After a gold purchase, RPM fields 74–81 are also set to a fixed default: one
					// string for index 4 and above, another for 2–3, and nothing for index 1.
					// Install from inventory leaves these fields as they are.
					if (Memory.PartIndex >= 4)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "40369080" + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
					}
					else if (Memory.PartIndex >= 2)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "30267060" + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
					}
				}
			}
			else if (Memory.VehicleID.Substring(51, 1) == Memory.PartIndex.ToString("0"))
			{
				// Fitted index with no higher inventory: 6–9 offer Remove as above, and 1–5 show
				// Installed.
				owned = true;
				GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
				if (Memory.PartIndex == 6)
				{
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						Memory.PartIndex--;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "53252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
				}
				else if (Memory.PartIndex == 7)
				{
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						Memory.PartIndex--;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "63252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
				}
				else if (Memory.PartIndex == 8)
				{
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						Memory.PartIndex--;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "74252188148100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
				}
				else if (Memory.PartIndex == 9)
				{
					if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
					{
						Memory.PartIndex--;
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "85266208150122100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
				}
				else
				{
					GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
				}
			}
			else
			{
				GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
				{
					Memory.GameScreen = "Gold";
				}
			}
			if (owned)
			{
				// Every owned state, whether installed or not, offers Reset for the browsed part.
				// Stalls reset RPM fields 74–81, and the rest rewrite their gear block, which also
				// sets digit 51. Example: fitted 5, browsing 3 with 3 owned, Reset writes the
				// block starting "3" and so fits transmission 3.
				if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Default Limits", "PartsText");
				}
				else
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Default Gears", "PartsText");
				}
				// Reset costs nothing and changes only the fitted id.
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Reset", "PartsButton"))
				{
					if (Memory.PartIndex == 1)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "13252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 2)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "30267060" + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
					}
					else if (Memory.PartIndex == 4)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "40369080" + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
					}
					else if (Memory.PartIndex == 3)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "33252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 5)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "53252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 6)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "63252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 7)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "74252188148100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 8)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "85266208150122100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
					else if (Memory.PartIndex == 9)
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "96274212173145127100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
					}
				}
				// Ends OnGUI for owned parts so the cash offer below is not drawn.
				return;
			}
			GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
			// Cash opens only the next index. Inventory 5 allows buying up to 6, so modules bought
			// with cash go one gear at a time.
			if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) + 1 >= Memory.PartIndex)
			{
				if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
				{
					if (Memory.ModCash >= this.CashPrice)
					{
						Memory.ModCash -= this.CashPrice;
						// A cash purchase writes the same fields as a gold purchase, including the
						// RPM default for index 2 and above.
						if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(52, Memory.VehicleID.Length - 52);
						}
						else if (Memory.PartIndex == 1)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "13252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 3)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "33252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 5)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "53252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 6)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "63252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 7)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "74252188148100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 8)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "85266208150122100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						else if (Memory.PartIndex == 9)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "96274212173145127100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
						}
						if (Memory.PartIndex >= 4)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "40369080" + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
						}
						else if (Memory.PartIndex >= 2)
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "30267060" + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
						}
					}
					else if (Memory.GoldCash >= this.GoldPrice)
					{
						// Only a pop-up message is set when cash falls short. Nothing is deducted.
						MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
					}
					else
					{
						MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
					}
				}
			}
			else if (Memory.VehicleID.Substring(51, 1) != Memory.PartIndex.ToString("0"))
			{
				// The browsed index is past the next one and is not fitted, so it shows Locked.
				GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
			}
			else
			{
				GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
			}
		}
	}

	/// <summary>
	/// The preview id: a copy of the fitted id with the browsed part spliced in, compared with
	/// VehicleIDOld by Update. Both start at "00", so no rebuild fires before Start seeds the
	/// preview.
	/// </summary>
	public static string VehicleID = "00";

	/// <summary>
	/// Last preview Update has seen. A rebuild is requested whenever the preview differs from it.
	/// </summary>
	public static string VehicleIDOld = "00";

	/// <summary>
	/// Second browse index, used by the rear-tire panel (1–3) and the transmission module pager
	/// (1–4). It is static, so its value carries across screens and instances, and it starts at 1.
	/// </summary>
	public static int PartIndex = 1;

	/// <summary>
	/// Loaded on the first qualifying OnGUI call and reused afterwards.
	/// </summary>
	private GUISkin gSkin;

	/// <summary>
	/// These are only defaults. Each screen branch assigns GoldPrice and CashPrice before buying
	/// with them, but the wheel panel reads the values left by the previous pass.
	/// </summary>
	private int GoldPrice = 5;

	private int CashPrice = 5000;

	private string PartName = string.Empty;

	private string PartDescription = string.Empty;

	private string PartTechnical = string.Empty;

	/// <summary>
	/// Tire digit for character 43, recomputed on each tire pass as ChassisMenu.PartIndex − 1.
	/// </summary>
	private int PartNumber = 1;

	/// <summary>
	/// Which parachute panel the brakes screen shows, 1 for single or 2 for dual. It stays on this
	/// instance between visits.
	/// </summary>
	private int ChuteType = 1;
}
