/*
 * Moves carBody in a straight line from currentPosition to finalPosition while direction is
 * nonzero. The blend factor timeTaken grows by 0.01 each frame, so a move lasts about 100 frames
 * however long those frames take.
 */
using UnityEngine;

public class CarMovementByForce : MonoBehaviour {

	public GameObject carBody;
	public GameObject tyreBack;
	public GameObject tyreFront;
	
	public int direction;
	public int finalPositionNo;
	
	public float maxForward;
	public float maxBack;
	public float timeTaken;
	public Vector3 currentPosition;
	public Vector3 finalPosition;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(direction != 0)
		{
			if(timeTaken <= 1)
			{
				carBody.transform.position = Vector3.Lerp(currentPosition, finalPosition, timeTaken);
			}
			timeTaken += 0.01f;
			// At the end the body is set exactly on the target, and timeTaken and direction are
			// reset for the next move.
			if(timeTaken >= 1)
			{
				carBody.transform.position = finalPosition;
				timeTaken = 0;
				direction = 0;
			}
		}
	}
}
