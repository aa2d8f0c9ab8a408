using UnityEngine;

public class CameraFollow : MonoBehaviour {

	/// <summary>
	/// CarAnimController turns this on once the car's arrival animation ends.
	/// </summary>
	public bool isCameraFollow;

	public GameObject player;
	public GameObject cameraTarget;

	// Update is called once per frame
	void Update () 
	{
		// Only x follows the target; the camera keeps its own y and z.
		if(isCameraFollow)
		{
			transform.position = new Vector3(cameraTarget.transform.position.x, transform.position.y, transform.position.z);
		}
	}
}
