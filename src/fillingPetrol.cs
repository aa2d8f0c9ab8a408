using UnityEngine;

public class fillingPetrol : MonoBehaviour {

	/// <summary>
	/// Set while the petrol filler animation plays; PetrolFillerAnimController clears it at the end.
	/// </summary>
	public static bool isFillingOn;
}
