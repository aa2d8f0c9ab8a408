/*
 * Animation events: play a sound when sound is on, and hide parent.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour {

	public GameObject parent;

	void playAudio()
	{
		if(AppController.isSound)
		audio.Play();
	}


	void atAnimEnd()
	{
		parent.SetActive(false);
	}
}
