/*
 * Events for the fixing animation. At the start the repair sound plays once. At the end the
 * selected car's smoke stops if it was on, the off button comes back, the hammer and planks are
 * reset, and parent is hidden.
 */
using UnityEngine;

public class FixingButtonAnimController : MonoBehaviour {

	public GameObject offButton;
	public GameObject hammer;
	public GameObject plank;
	public GameObject parent;

	public ParticleSystem[] carSmoke;

	void atAnimStart()
	{
		// The isPlaying check stops the sound from restarting on repeated events.
		if(AppController.isSound && !audio.isPlaying)
			audio.Play();
	}

	void soundOff()
	{
		audio.Stop();
	}


	void atAnimEnd()
	{

		if(AppController.isSmokeOn)
		{
			carSmoke[PrefsData.selectedCar()].Stop();
			AppController.isSmokeOn = false;
		}
		offButton.SetActive(true);
		hammer.SetActive(false);
		plank.GetComponent<Animator>().SetBool("on", false);
		parent.SetActive(false);

	}
}
