/*
 * Drives the first WheelJoint2D motor each physics step: it accelerates until finalPosition,
 * coasts for 20 units, then brakes. Crossing finalPosition shows the completion dialog once. Game
 * over instead stops the motor, makes the body kinematic and shows the game-over dialog once.
 * Start first applies the speed upgrade level from PrefsData.
 */
using UnityEngine;

public class Race1CarMovement : MonoBehaviour {

	private WheelJoint2D[] wheelJoints;
	public Transform centerOfMass;
	private JointMotor2D motorBack,motorFront;
	
	public float dir = 1;
	public float maxFwdSpeed = -700;
	public float maxBwdSpeed = 700;
	public float accelerationRate = 500;
	public float decelerationRate = -150;
	public float brakeSpeed = 50;
	private float gravity = 9.8f;

	public float torqueDir;
	private float slope;
	public Transform rearWheel;
	public Transform frontWheel;
	public GameObject gameOverDialog;
	public GameObject gameCompleteDialog;
	private bool isGameDialogOn;

	public float finalPosition;

	private int maintainanceStatus;
	public PhysicsMaterial2D bounce;

	
	// Use this for initialization
	void Start () {
		AppController.levelCoins = 0;
		rigidbody2D.centerOfMass=centerOfMass.transform.localPosition;
		wheelJoints=gameObject.GetComponents<WheelJoint2D>();
		motorBack = wheelJoints[0].motor;

		// Below 5, the value saved at the finish is the current level plus one; otherwise the
		// field keeps its default 0.
		if(PrefsData.getMaintainanceStatus() < 5)
		{
			maintainanceStatus = PrefsData.getMaintainanceStatus()+1;
		}

		// Speed level n from 1 to 5 widens both limits by 20·n; for example, level 3 gives
		// maxFwdSpeed −760 and maxBwdSpeed 760.
		if(PrefsData.getSpeedStatus()==1)
		{
			maxBwdSpeed += 20;
			maxFwdSpeed -= 20;
		}
		else if(PrefsData.getSpeedStatus()==2)
		{
			maxBwdSpeed += 40;
			maxFwdSpeed -= 40;
		}
		else if(PrefsData.getSpeedStatus()==3)
		{
			maxBwdSpeed += 60;
			maxFwdSpeed -= 60;
		}
		else if(PrefsData.getSpeedStatus()==4)
		{
			maxBwdSpeed += 80;
			maxFwdSpeed -= 80;
		}
		else if(PrefsData.getSpeedStatus()==5)
		{
			maxBwdSpeed += 100;
			maxFwdSpeed -= 100;
		}

	}

	void FixedUpdate()
	{
		
		if (!Race3LifeController.isGameOver) {
			
			
			
			if (torqueDir != 0) {
				rigidbody2D.AddTorque (Mathf.PI*3 * torqueDir ,ForceMode2D.Force);
			} else {
				rigidbody2D.AddTorque (0);
			}

			slope = transform.localEulerAngles.z;
			if(gameObject.transform.localPosition.x < finalPosition)
			{
				// With dir = 1, the speed moves toward maxFwdSpeed by accelerationRate per second;
				// at a 0.02 s fixed step that is 10 per step, or 70 steps from 0 to −700.
				motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - (dir * accelerationRate * Time.deltaTime), maxFwdSpeed, maxBwdSpeed);
			}
			if(gameObject.transform.localPosition.x > finalPosition + 20)
			{
				// The lower bound of 0 means a negative motor speed is clamped to 0 in a single
				// step.
				motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - (brakeSpeed * Time.deltaTime), 0, maxBwdSpeed);
			}
			if (gameObject.transform.localPosition.x > finalPosition) {
				if(!isGameDialogOn){
					gameCompleteDialog.SetActive (true);
					isGameDialogOn=true;
					AppController.isRacingEndDialogDone=true;
				}
				// This runs on every physics step while the car is past finalPosition, not just
				// once.
				PrefsData.changeMaintainanceStatus(maintainanceStatus);
			}

		} else {
			motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - (brakeSpeed * Time.deltaTime), 0, maxBwdSpeed);
			motorBack.motorSpeed=0;

			rigidbody2D.isKinematic=true;
			AppController.isSmokeOn =true;
			AppController.isFillingNotDone=true;
			if(!isGameDialogOn){
				gameOverDialog.SetActive (true);
				AppController.isRacingEndDialogDone=true;
				isGameDialogOn=true;
			}
			
		}
		// JointMotor2D is a struct, so changes to motorBack reach the joint only when it is
		// assigned back here.
		wheelJoints[0].motor = motorBack;
	}
}
