using UnityEngine;

public class SelectColor : MonoBehaviour {

	/// <summary>
	/// Set while the colour change animation plays; ChangeColor clears it at the animation's end.
	/// </summary>
	public static bool isColorAnimOn;
}
