/*
 * Spins a 2D wheel when a touch begins by snapping its z rotation to the pointer's angle around
 * its screen position and adding torque from the change since the last touch.
 */
using UnityEngine;

public class rotate : MonoBehaviour {

	private int direction;
	private float currentAngle;
	private float lastFrameAngle;
	private float originalAngle;

	private Vector3 startPos;

	[HideInInspector]
	public bool wheelTouched;

	private float timerStart;

	private float angleDifference;

	public static bool coroutineStarted = false;

	void Awake(){
	}

	void Start () {
		coroutineStarted = false;
		originalAngle = transform.rotation.eulerAngles.z;
	}

	void Update () {

		if (Utility.isTouched()) {

			if(Utility.getTouched_Phase2D(0) == TouchPhase.Began && !wheelTouched)
			{
	
				wheelTouched = true;
				
				Vector3 wp = Input.mousePosition;
				Vector3 sp = Camera.main.WorldToScreenPoint(transform.position);
				
				wp.x -= sp.x;
				wp.y -= sp.y;
	
				lastFrameAngle = currentAngle;
				currentAngle = (Mathf.Atan2(wp.y, wp.x) * Mathf.Rad2Deg);
				// Atan2 gives degrees in -180..180; for example, 30 then 90 gives a difference of
				// 60, so the torque is 24000.
				angleDifference = currentAngle - lastFrameAngle;				
				
				// Adding originalAngle keeps the rotation relative to the start orientation.
				transform.rotation = Quaternion.Euler(new Vector3(0, 0, currentAngle + originalAngle));
				rigidbody2D.AddTorque(400 * angleDifference);
		
			} 
			
			// Static flag, checked only while touched; any instance's Start clears it.
			if(rigidbody2D.angularVelocity!=0f) // check if object make move
				coroutineStarted = true;
			
			
		}
	}
}
