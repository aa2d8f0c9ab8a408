using UnityEngine;

public class EscapeScript : MonoBehaviour {

	/// <summary>
	/// Set while the rate dialog is up; YesQuitDialog clears it when it leaves.
	/// </summary>
	public static bool isRatus;
}
