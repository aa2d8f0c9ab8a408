using UnityEngine;

public class NewCameraFollow : MonoBehaviour {

	/// <summary>
	/// The right extreme point for camera to move
	/// </summary>
	public Vector2 maxXAndY;
	/// <summary>
	/// The left extreme point for camera to move
	/// </summary>
	public Vector2 minXAndY;


	/// <summary>
	/// The player object which will be followed by camera.
	/// </summary>
	public Transform player;		


	/// <summary>
	/// The x margin is space the player can move before camera follows
	/// </summary>
	public float xMargin = 1f;
	/// <summary>
	/// Vertical counterpart of xMargin.
	/// </summary>
	public float yMargin = 1f;
	/// <summary>
	/// Speed at which camera x follows the player.
	/// </summary>
	public float xSmooth = 8f;
	/// <summary>
	/// The y smooth is the speed at which camera y follows player
	/// </summary>
	public float ySmooth = 8f;
	
	void Awake ()
	{
		
	}
	
	
	bool CheckXMargin()
	{
		// Strictly greater, so a gap exactly equal to the margin does not move the camera.
		return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
	}
	
	bool CheckYMargin()
	{
		return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
	}
	
	
	void FixedUpdate ()
	{
		TrackPlayer();
	}
	
	//function to follow player
	void TrackPlayer ()
	{
		float targetX = transform.position.x;
		float targetY = transform.position.y;
		
		if (CheckXMargin())
			targetX = Mathf.Lerp(transform.position.x, player.position.x, xSmooth * Time.deltaTime);
		if (CheckYMargin())
			targetY = Mathf.Lerp(transform.position.y, player.position.y, ySmooth * Time.deltaTime);
		
		// Clamping applies even inside the margins, so the camera always stays within the bounds.
		targetX = Mathf.Clamp (targetX, minXAndY.x, maxXAndY.x);
		targetY = Mathf.Clamp (targetY, minXAndY.y, maxXAndY.y);
		
		transform.position = new Vector3(targetX, targetY, transform.position.z);
	}
}
