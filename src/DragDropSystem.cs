using UnityEngine;

/// <summary>
/// Drops a module onto a transmission slot: the module's value and the slot are kept here, and
/// DropTrigger is sent to the scripts of this object, ChassisMenu among them.
/// </summary>
public class DragDropSystem : MonoBehaviour
{
	public float droppedItemValue;
	public int destinationSlot;

	public void Drop(float value, int slot)
	{
		droppedItemValue = value;
		destinationSlot = slot;
		gameObject.SendMessage("DropTrigger", this);
	}
}
