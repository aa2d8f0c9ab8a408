using UnityEngine;

public class multiRez : MonoBehaviour {

	/// <summary>
	/// A sleepTimeout of -1 keeps the screen from dimming while the game runs.
	/// </summary>
	void Awake(){
		Screen.sleepTimeout = -1;
	}

	/// <summary>
	/// Forces 16:9 on the main camera whatever the screen shape, so edges may stretch or crop.
	/// </summary>
	void Start () {
		Camera.main.aspect = (16f/9f);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
