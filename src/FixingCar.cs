/*
 * Shows the selected car's smoke at Start according to AppController.isSmokeOn. A click starts the
 * planks animation and shows the fixing button and the hammer.
 */
using UnityEngine;

public class FixingCar : MonoBehaviour {

	public GameObject fixingButton;
	public GameObject planks;
	public GameObject hammer;
	public GameObject offButton;

	public ParticleSystem[] carSmoke;
	public float[] hammerHight;

	// Use this for initialization
	void Start () {

		// Only the smoke entry at the selected car's index is started or stopped.
		if(AppController.isSmokeOn)
		{
			carSmoke[PrefsData.selectedCar()].Play();
		}
		else
		{
			carSmoke[PrefsData.selectedCar()].Stop();
		}

		fixingButton.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Utility.isClickedUp_2D(collider2D))
		{
			Utility.SoundPollInitCall();
			planks.GetComponent<Animator>().SetBool("on",true);
			fixingButton.SetActive(true);
			hammer.SetActive(true);
			// Each car has its own hammer height, indexed like carSmoke.
			hammer.transform.position = new Vector3(hammer.transform.position.x, 
			                                        hammerHight[PrefsData.selectedCar()], 
			                                        hammer.transform.position.z);
			offButton.SetActive(false);

		}
	}
}
