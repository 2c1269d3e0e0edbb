using UnityEngine;

public class CarCamera : MonoBehaviour
{
	/// <summary>
	/// Raised by DriverInput on a shift up.
	/// </summary>
	public static bool ShiftUp;
}
