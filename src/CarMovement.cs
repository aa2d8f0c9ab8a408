/*
 * Drives a car between two x positions with the motor of its first WheelJoint2D.
 * CarMovementController sets finalPosition, initialPosition, dir and torqueDir. FixedUpdate then
 * speeds the motor up for the first three quarters of the trip and slows it down for the last
 * quarter. When the car passes the target, it is stopped and snapped to finalPosition. The next
 * step reports the arrival through the CarMovementController statics.
 */
using UnityEngine;

public class CarMovement : MonoBehaviour {

	private WheelJoint2D[] wheelJoints;
	public Transform centerOfMass;
	private JointMotor2D motorBack;
	private JointMotor2D motorFront;

	public float dir;
	public float torqueDir;

	private float slope;

	/// <summary>
	/// The limits are signed. dir 1 pushes the motor speed toward -700, and the stop checks below
	/// pair that negative speed with x increasing.
	/// </summary>
	public float maxFwdSpeed = -700f;
	public float maxBwdSpeed = 700f;
	public float accelerationRate = 500f;
	public float decelerationRate = -500f;
	public float brakeSpeed = 100f;
	private float gravity = 9.81f;

	public Transform rearWheel;
	public Transform frontWheel;

	public float moveSpeed = 5f;
	public float speed = 0.01f;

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

		// motorBack is a copy of the joint's motor. Edits to it take effect only when it is
		// assigned back to wheelJoints[0].motor.
		motorBack = wheelJoints[0].motor;


	}

    void FixedUpdate()
    {
        // While a move is set up, torqueDir tips the body with a torque of 3π times its sign.
        if (torqueDir != 0)
            rigidbody2D.AddTorque(3f * Mathf.PI * torqueDir);
        else
            rigidbody2D.AddTorque(0f);

        slope = transform.localEulerAngles.z;

        if (dir != 0)
        {
            middlePosition = initialPosition + (finalPosition - initialPosition) / 2;

            if (dir == 1)
            {
                // The threshold is the middle plus a quarter of the span, which is three quarters
                // of the way. From 0 to 20 it is 15. At a step of 0.02 s each fixed update
                // subtracts 500×0.02 = 10, up to the -700 limit. maxSpeed keeps the speed reached.
                if (gameObject.transform.localPosition.x < (middlePosition + ((finalPosition - initialPosition) / 2) / 2))
                {
                    motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - (dir * accelerationRate * Time.deltaTime), maxFwdSpeed, maxBwdSpeed);
                    maxSpeed = motorBack.motorSpeed;
                }
                else
                {
                    float span = finalPosition - initialPosition;
                    // Fraction of the trip left. At x 18 of 0 to 20, it is 0.1, which is raised to
                    // 0.299, so the car never crawls below about 30% of maxSpeed.
                    float fractionLeft = (finalPosition - gameObject.transform.localPosition.x) / span;

                    if (fractionLeft < 0.3f)
                    {
                        fractionLeft = 0.29900002f;
                    }

                    motorBack.motorSpeed = maxSpeed * fractionLeft;
                }
            }
            else if (dir == -1)
            {
                // Moving from 20 to 0 gives a middle of 10 and a threshold of 10 + (-20/2)/2 = 5,
                // again three quarters of the way. The speed grows by 10 per step toward +700.
                if (gameObject.transform.localPosition.x > (middlePosition + ((finalPosition - initialPosition) / 2) / 2))
                {
                    motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - (dir * accelerationRate * Time.deltaTime), maxFwdSpeed, maxBwdSpeed);
                    maxSpeed = motorBack.motorSpeed;
                }
                else
                {
                    float span = finalPosition - initialPosition;
                    // Both numerator and span are negative here, so the result is still the positive
                    // fraction left.
                    float fractionLeft = (finalPosition - gameObject.transform.localPosition.x) / span;

                    if (fractionLeft < 0.3f)
                    {
                        fractionLeft = 0.29900002f;
                    }

                    motorBack.motorSpeed = maxSpeed * fractionLeft;
                }
            }
        }

        else
        {
            // This runs on every fixed step while the car is idle. It makes the body dynamic
            // again, writes back the motor left at zero by the stop check, and records
            // finalPositionNo as the car's spot. It also clears isCarOnMove so another move can be
            // started.
            torqueDir = 0;
            rigidbody2D.isKinematic = false;
            wheelJoints[0].motor = motorBack;

            CarMovementController.isCarOnMove = false;
            CarMovementController.carOnThisPosition = finalPositionNo;
            speed = 0.01f;
        }

        // The car has passed the target going toward smaller x, or toward larger x in the next
        // branch. The motor ends at zero, the body is held kinematic for one step, and dir is
        // cleared so the next step runs the arrival branch.
        if (gameObject.transform.localPosition.x < finalPosition && motorBack.motorSpeed > 0)
        {
            motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - brakeSpeed * Time.deltaTime, 0f, maxBwdSpeed);
            motorBack.motorSpeed = 0.0f;
            rigidbody2D.isKinematic = true;
            dir = 0f;

            if (gameObject.transform.localPosition.x <= finalPosition)
            {
                // Snaps to the exact target x, keeping y and putting z at 0.
                gameObject.transform.position = new Vector3(finalPosition, gameObject.transform.position.y, 0.0f);
            }
        }
        else if (gameObject.transform.localPosition.x > finalPosition && motorBack.motorSpeed < 0)
        {
            motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed + brakeSpeed * Time.deltaTime, maxFwdSpeed, 0f);
            motorBack.motorSpeed = 0.0f;
            rigidbody2D.isKinematic = true;
            dir = 0f;

            if (gameObject.transform.localPosition.x >= finalPosition)
            {
                gameObject.transform.position = new Vector3(finalPosition, gameObject.transform.position.y, 0.0f);
            }
        }
        else
        {
            // No stop this step, so the speed changed above is applied to the joint.
            wheelJoints[0].motor = motorBack;
        }
    }


}
