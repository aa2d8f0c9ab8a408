/*
 * A variant of the wheel-joint car mover with private tuning values. It accelerates over the first
 * three quarters of the trip, slows over the last quarter, then stops, snaps and reports its
 * arrival to CarMovementController.
 */
using UnityEngine;

public class CarMovement1 : MonoBehaviour {

	private WheelJoint2D[] wheelJoints;
	public Transform centerOfMass;
	private JointMotor2D motorBack;
	private JointMotor2D motorFront;
	
	public float dir;
	public float torqueDir;
	
	private float slope;
	
	/// <summary>
	/// Negative motor speed goes with x increasing, the way dir 1 moves.
	/// </summary>
	private float maxFwdSpeed = -700f;
	private float maxBwdSpeed = 700f;
	private float accelerationRate = 500f;
	private float decelerationRate = -500f;
	private float brakeSpeed = 100f;
	private float gravity = 9.81f;
	
	public Transform rearWheel;
	public Transform frontWheel;
	
	public float moveSpeed = 5f;
	public float speed=0.01f;
	
	public float finalPosition;
	public float initialPosition;
	private float middlePosition;
	
	private float maxSpeed;
	
	public int finalPositionNo;

	public PhysicsMaterial2D bounce;
	
	
	// Use this for initialization
	void Start () 
	{
		rigidbody2D.centerOfMass = centerOfMass.transform.localPosition;
		
		wheelJoints = gameObject.GetComponents<WheelJoint2D>();
		
		// Holds a copy of the joint's motor. It takes effect only where it is written back to
		// wheelJoints[0].motor.
		motorBack = wheelJoints[0].motor;
		
		
	}
	
	void FixedUpdate()
	{
		// A torque of 3π times torqueDir's sign is applied while moving.
		if(torqueDir != 0)
			rigidbody2D.AddTorque(3f*Mathf.PI*torqueDir);
		else
			rigidbody2D.AddTorque(0f);
		
		slope = transform.localEulerAngles.z;
		
		if(dir != 0)
		{
			middlePosition = initialPosition + (finalPosition - initialPosition)/2;
			
			// Only dir 1 changes the motor here. Any other nonzero dir leaves motorBack at its
			// current speed, and the stop checks below still run.
			if(dir == 1)
			{
				// From 0 to 20 the car accelerates while x is below 15 (middle 10 plus a quarter
				// of the span). The speed drops by 500×deltaTime per step, down to -700.
				if(gameObject.transform.localPosition.x < (middlePosition + ((finalPosition - initialPosition)/2)/2))
				{
					motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed  - (dir * accelerationRate * Time.deltaTime), maxFwdSpeed, maxBwdSpeed);
					maxSpeed = motorBack.motorSpeed;
				}
				else
				{

					float span = finalPosition - initialPosition;
					// At x 16 of 0 to 20 the fraction is 0.2, which is raised to 0.299. That gives
					// about 30% of the top speed reached.
					float fractionLeft = (finalPosition - gameObject.transform.localPosition.x)/span;
					if(fractionLeft < 0.3f)
					{
						fractionLeft = 0.29900002f;
					}
					motorBack.motorSpeed = (maxSpeed)*fractionLeft;
				}
			}
		}
		
		else
		{
			// Idle or just arrived: the body is made dynamic again, the motor is written back, and
			// this car is reported as standing at finalPositionNo.
			torqueDir = 0;
			rigidbody2D.isKinematic = false;
			wheelJoints[0].motor = motorBack;
			
			CarMovementController.isCarOnMove = false;
			CarMovementController.carOnThisPosition = finalPositionNo;
			speed = 0.01f;
		}

		// Once past finalPosition in the direction of travel, the motor is zeroed, the body is
		// made kinematic for a step, and dir is cleared.
		if(gameObject.transform.localPosition.x < finalPosition && motorBack.motorSpeed > 0)
		{
			motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - brakeSpeed*Time.deltaTime, 0f, maxBwdSpeed);
			motorBack.motorSpeed = 0.0f;
			rigidbody2D.isKinematic = true;
			dir = 0f;
			
			// The snap test reads the world x while the test above reads the local x.
			if(gameObject.transform.position.x <= finalPosition)
			{
				gameObject.transform.position = new Vector3(finalPosition, gameObject.transform.position.y , 0.0f);
			}
		}
		else if(gameObject.transform.localPosition.x > finalPosition && motorBack.motorSpeed < 0)
		{
			motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed + brakeSpeed*Time.deltaTime, maxFwdSpeed, 0f);
			motorBack.motorSpeed = 0.0f;
			rigidbody2D.isKinematic = true;
			dir = 0f;
			
			if(gameObject.transform.position.x >= finalPosition)
			{
				gameObject.transform.position = new Vector3(finalPosition, gameObject.transform.position.y , 0.0f);
			}
		}
		else
		{
			// Applies this step's motor speed to the joint.
			wheelJoints[0].motor = motorBack;
		}
	}


	
	
}
