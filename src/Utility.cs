using UnityEngine;

/// <summary>
/// Pointer helpers for the 2D scenes. Put on the object that holds the button click sound.
/// </summary>
public class Utility : MonoBehaviour {

	private static AudioSource clickSound;

	void Awake()
	{
		clickSound = audio;
	}

	/// <summary>
	/// The pointer went down this frame on the collider.
	/// </summary>
	public static bool isClicked_2D(Collider2D collider)
	{
		return Input.GetMouseButtonDown(0) && collider.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
	}

	/// <summary>
	/// The pointer came up this frame on the collider.
	/// </summary>
	public static bool isClickedUp_2D(Collider2D collider)
	{
		return Input.GetMouseButtonUp(0) && collider.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
	}

	public static bool isTouched()
	{
		return Input.GetMouseButton(0);
	}

	/// <summary>
	/// The phase of the pointer, which stands for touch number touchNo.
	/// </summary>
	public static TouchPhase getTouched_Phase2D(int touchNo)
	{
		if(Input.GetMouseButtonDown(0))
			return TouchPhase.Began;
		if(Input.GetMouseButtonUp(0))
			return TouchPhase.Ended;
		return TouchPhase.Stationary;
	}

	public static void SoundPollInitCall()
	{
		if(AppController.isSound)
			clickSound.Play();
	}
}
