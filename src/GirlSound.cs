using UnityEngine;

public class GirlSound : MonoBehaviour {

	public float racingPos;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Plays only at station racingPos, starting only if not already playing; leaving that
		// station stops it.
		if(CarMovementController.carOnThisPosition == racingPos)
		{
			if (AppController.isSound && !audio.isPlaying)
			{
				audio.Play();
			}
		}else
		{
			audio.Stop();
		}
		
	}
}
