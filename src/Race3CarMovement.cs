/*
 * Drives the car's physics each physics step while the race runs. Torque tilts the body, and the
 * motor of the first WheelJoint2D gains speed by acceleration and slope within the limits. Past
 * finalPosition the car brakes, stores the repair status and shows the complete dialog. When
 * Race3LifeController.isGameOver is set, the motor stops, the body turns kinematic and the
 * game-over dialog is shown.
 */
using UnityEngine;

public class Race3CarMovement : MonoBehaviour {
	private WheelJoint2D[] wheelJoints;
	public Transform centerOfMass;
	
	JointMotor2D motorBack;
	JointMotor2D motorFront;
	public float torqueDir;
	private float slope;
	public float dir = 1f;
	public float maxFwdSpeed = -700f;
	public float maxBwdSpeed = 700f; 
	public float accelerationRate = 500f;
	public float decelerationRate = -150f; 
	public float brakeSpeed = 50f;
	public Transform rearWheel;
	public Transform frontWheel;
	public GameObject gameOverDialog;
	public GameObject gameCompleteDialog;
	private bool isGameDialogOn;
	private float gravity = 9.8f;
	public float finalPosition;
	public PhysicsMaterial2D bounce;
	private int repairStatus;
	// Use this for initialization
	void Start () {
		AppController.levelCoins = 0;
		rigidbody2D.centerOfMass = centerOfMass.transform.localPosition;
		wheelJoints = this.gameObject.GetComponents<WheelJoint2D>();
        motorBack = wheelJoints[0].motor;
		// A stored level below 5 becomes the next level, which is written back once the car passes
		// finalPosition; at 5 or more the field stays 0.
		if(PrefsData.getRepairStatus() <5){
			repairStatus = PrefsData.getRepairStatus() + 1;
		}
		// Speed level n from 1 to 5 widens both limits by 20·n; for example, level 3 gives
		// maxFwdSpeed -760 and maxBwdSpeed 760, and other values keep the defaults.
		if(PrefsData.getSpeedStatus() == 1){
			maxBwdSpeed += 20f;
			maxFwdSpeed -= 20f;
		}else if(PrefsData.getSpeedStatus() == 2){
			maxBwdSpeed += 40f;
			maxFwdSpeed -= 40f;
		}else if(PrefsData.getSpeedStatus() == 3){
			maxBwdSpeed += 60f;
			maxFwdSpeed -= 60f;
		}else if(PrefsData.getSpeedStatus() == 4){
			maxBwdSpeed += 80f;
			maxFwdSpeed -= 80f;
		}else if(PrefsData.getSpeedStatus() == 5){
			maxBwdSpeed += 100f;
			maxFwdSpeed -= 100f;
		}
	}
	void FixedUpdate () {
		if(!Race3LifeController.isGameOver){
			if(torqueDir != 0f){
				rigidbody2D.AddTorque(torqueDir * (Mathf.PI * 3f) ,ForceMode2D.Force);
			}else{
				rigidbody2D.AddTorque(0f);
			}
			slope = transform.localEulerAngles.z;
			if(this.gameObject.transform.localPosition.x < finalPosition){
			// Forward is negative motor speed. On flat ground with dir 1 and a step of 0.02, the
			// speed drops by 500·0.02 = 10. At a 30° tilt, sin gives 0.5 and 9.8·0.5·80 = 392 is
			// taken off, so it drops by only 2.16. A tilt such as 330° gives a negative sine and
			// adds to the acceleration.
			motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - (dir * accelerationRate - ((gravity * Mathf.Sin(slope * Mathf.Deg2Rad)) *80f)) * Time.deltaTime,maxFwdSpeed,maxBwdSpeed);
			}
			//brake
			if(this.gameObject.transform.localPosition.x > finalPosition){
				// Because the lower clamp bound is 0, any forward (negative) speed becomes 0 at
				// once.
				motorBack.motorSpeed =  Mathf.Clamp(motorBack.motorSpeed - (brakeSpeed) * Time.deltaTime,0f,maxBwdSpeed);
				PrefsData.changeRepairStatus(repairStatus);
				// The flag keeps the dialog and the end flag to a single setting, even though the
				// repair status is written every step.
				if(!isGameDialogOn){
					gameCompleteDialog.SetActive(true);
					AppController.isRacingEndDialogDone = true;
					isGameDialogOn = true;						
				}
			}
			// JointMotor2D is a struct, so the changed copy only takes effect once it is assigned
			// back to the joint.
			wheelJoints[0].motor = motorBack;
		}else{
			motorBack.motorSpeed =  Mathf.Clamp(motorBack.motorSpeed - (brakeSpeed) * Time.deltaTime,0f,maxBwdSpeed);
			// The speed is zeroed outright, whatever the clamp above gave.
			motorBack.motorSpeed = 0f;
			wheelJoints[0].motor = motorBack;
			rigidbody2D.isKinematic = true;
			AppController.isSmokeOn = true;
			AppController.isFillingNotDone = true;
			
			if(!isGameDialogOn){
					gameOverDialog.SetActive(true);
					AppController.isRacingEndDialogDone = true;
					isGameDialogOn = true;						
			}
		}
	}
	
}
