using UnityEngine;

public class PetrolFillerAnimController : MonoBehaviour {

	public GameObject idlePetrolFiller;
	public GameObject parent;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void atAnimEnd()
	{
		// Clears both filling flags and shows the idle filler before the parent hides.
		idlePetrolFiller.SetActive(true);
		fillingPetrol.isFillingOn = false;
		AppController.isFillingNotDone = false;
		parent.SetActive(false);
	}
}
