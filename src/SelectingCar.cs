using UnityEngine;

public class SelectingCar : MonoBehaviour {

	/// <summary>
	/// Set while the car selection animation plays; CarAnimController clears it at the animation's end.
	/// </summary>
	public static bool isAnimOn;
}
