using UnityEngine;

public class EscapeScriptMainGame : MonoBehaviour {

	/// <summary>
	/// Set while the main game's quit dialog is up; YesQuitDialog clears it when it leaves.
	/// </summary>
	public static bool isQuitDialogOn;
}
