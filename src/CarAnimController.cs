/*
 * Animation-event handlers for a car-selection animation. When the forward animation ends, the
 * saved car is shown, its animator is started with "on", the camera is pointed at that car's body,
 * and this object is switched off. When the backward animation ends, camera following is turned
 * back on and SelectingCar.isAnimOn is cleared.
 */
using UnityEngine;

public class CarAnimController : MonoBehaviour {

	public int carNo;

	public GameObject ourCamera;

	public GameObject[] cars;
	public GameObject[] carsBody;


	void atBackWardAnimEnd()
	{
		ourCamera.GetComponent<CameraFollow>().isCameraFollow = true;
		gameObject.GetComponent<Animator>().enabled = false;
		SelectingCar.isAnimOn = false;
	}

	void atForWardAnimEnd()
	{
		// The index comes from PrefsData.selectedCar(), so cars and carsBody must have an entry at
		// that index in the same order.
		cars[PrefsData.selectedCar()].SetActive(true);
		cars[PrefsData.selectedCar()].GetComponent<Animator>().enabled = true;
		cars[PrefsData.selectedCar()].GetComponent<Animator>().SetBool("on",true);


		ourCamera.GetComponent<CameraFollow>().player = carsBody[PrefsData.selectedCar()];
		ourCamera.GetComponent<CameraFollow>().cameraTarget = carsBody[PrefsData.selectedCar()];

		
		gameObject.GetComponent<Animator>().enabled = false;
		
		gameObject.SetActive(false);
		
	}






}
