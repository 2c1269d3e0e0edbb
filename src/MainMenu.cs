using UnityEngine;

/// <summary>
/// The pop-up every screen can raise: a non-empty PopUpText is shown with an OK button that
/// closes it.
/// </summary>
public class MainMenu : MonoBehaviour
{
	public static string PopUpText = string.Empty;
	public static string Condition = string.Empty;

	void OnGUI()
	{
		if (PopUpText == string.Empty)
		{
			return;
		}
		GUI.depth = 0;
		GUI.Label(new Rect(0.3f * Screen.width, 0.3f * Screen.height, 0.4f * Screen.width, 0.25f * Screen.height), PopUpText, "PopUp");
		if (GUI.Button(new Rect(0.43f * Screen.width, 0.5f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "OK", "PartsButton"))
		{
			PopUpText = string.Empty;
		}
	}
}
