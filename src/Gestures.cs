using UnityEngine;

/// <summary>
/// Reads vertical swipes. The flags stay set until Race1CarController uses them up.
/// </summary>
public class Gestures : MonoBehaviour {

	public static bool ups, downs;

	private Vector3 startPosition;

	/// <summary>
	/// Shortest swipe in design pixels of the 720-high screen.
	/// </summary>
	private float minSwipe = 50f;

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			startPosition = Input.mousePosition;
		}
		if(Input.GetMouseButtonUp(0))
		{
			float swipe = Input.mousePosition.y - startPosition.y;
			if(swipe > AppController.getMHeight(minSwipe))
			{
				ups = true;
			}
			else if(swipe < -AppController.getMHeight(minSwipe))
			{
				downs = true;
			}
		}
	}
}
