/*
 * Each instance is a clickable spot with an index posNo and a target x. Awake stores the target in
 * the shared fPositions table, which has 5 slots, so posNo must be 0 to 4. A click sends the
 * selected car's CarMovement toward this spot and sets isCarOnMove. CarMovement clears isCarOnMove
 * and updates carOnThisPosition when the car arrives.
 */
using UnityEngine;

public class CarMovementController : MonoBehaviour {

	public int posNo;
	public float areaFinalPosition;

	public static float [] fPositions = new float[5];

	public static bool isCarOnMove = false;

	public static int carOnThisPosition;


	public GameObject[] carsBody;


	/// <summary>
	/// Enabling the object clears any move flag left over.
	/// </summary>
	void OnEnable(){
		isCarOnMove = false;

	}


	void Awake () 
	{
		fPositions[posNo] = areaFinalPosition;
	
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Clicks are ignored while a car is moving, the money dialog is open or the roller is
		// showing.
		if(Utility.isClicked_2D(collider2D) && !isCarOnMove && !AppController.isMonyDialogBoxOn && !RollerOn.isRollerOn)
		{
			Utility.SoundPollInitCall();
			carsBody[(PrefsData.selectedCar())].GetComponent<CarMovement>().finalPosition = areaFinalPosition;

		    carsBody[(PrefsData.selectedCar())].GetComponent<CarMovement>().
                initialPosition = carsBody[(PrefsData.selectedCar())].transform.position.x;
			

			// Direction comes from comparing spot indices. Going from spot 3 to spot 1 gives -1.
			// Clicking the spot the car is already on sets the targets but starts no move.
			if(posNo < carOnThisPosition)
			{
				carsBody[(PrefsData.selectedCar())].GetComponent<CarMovement>().torqueDir = -1;
				carsBody[(PrefsData.selectedCar())].GetComponent<CarMovement>().dir = -1;
				carsBody[(PrefsData.selectedCar())].GetComponent<CarMovement>().finalPositionNo = posNo;
				
				isCarOnMove = true;
			}
			else if(posNo > carOnThisPosition)
			{
				carsBody[(PrefsData.selectedCar())].GetComponent<CarMovement>().torqueDir = 1;
				carsBody[(PrefsData.selectedCar())].GetComponent<CarMovement>().dir = 1;
				carsBody[(PrefsData.selectedCar())].GetComponent<CarMovement>().finalPositionNo = posNo;
				
				isCarOnMove = true;
			}
		}
		
	}




}
