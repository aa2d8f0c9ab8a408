/*
 * Spawns the obstacle course in two phases through self-rescheduling Invoke callbacks rather than
 * Update. generateHurdle runs first: each call places one hurdle just ahead of the camera and a
 * run of coin pairs in the other two lanes. Once the selected car passes an eighth of totelDis, it
 * hands over to generateHurdle2. generateHurdle2 lays one or two lines of back-to-back hurdles in
 * distinct lanes and puts coins in the lanes left free. Both callbacks reschedule only while
 * Race3LifeController.isGameOver is false, and they share running x cursors so each wave lands
 * further along.
 */
using UnityEngine;

public class GeneratingHurdles : MonoBehaviour {

	public GameObject[] hurdlesPrefab;

	public GameObject coin;

	public int conesLimit1;

	public int conesLimit2;

	public GameObject[] carBody;

	private Transform cameraTransform;

	/// <summary>
	/// These running x cursors are all seeded from the camera in Start. coinPositionX never returns
	/// to the camera: each wave adds 9 and then 1 per coin column. hurdle1PositionX and
	/// hurdle2PositionX are the cursors for the two hurdle lines of generateHurdle2.
	/// </summary>
	private float hurdlePositionX, coinPositionX, hurdle1PositionX, hurdle2PositionX;

	private Vector3 hurdlePosition;

	private int hurdleNo,prevhurdle;

	/// <summary>
	/// Holds the y of each lane, indexed by lane number. Only lanes 0, 1 and 2 get coins and a
	/// lane-based sorting order (0 → 8, 1 → 4, 2 → 0), so lower indices draw on top.
	/// </summary>
	public float[] hurdlePositionY;

	/// <summary>
	/// It is overwritten with 2 at the start of every generateHurdle call, so an inspector value
	/// has no effect.
	/// </summary>
	public float firstTime;

	/// <summary>
	/// The inspector value is used once, for the hand-over from phase one; generateHurdle2 then
	/// sets it to 4 before rescheduling.
	/// </summary>
	public float secondTime;

	GameObject ourCar;

	/// <summary>
	/// This is copied once from the selected car's finalPosition, and both phase thresholds are
	/// fractions of it.
	/// </summary>
	private float totelDis;

	// Use this for initialization
	void Start () {
		cameraTransform = Camera.main.transform;
		hurdlePositionX = cameraTransform.position.x;
		coinPositionX = cameraTransform.position.x;
		hurdle1PositionX = cameraTransform.position.x;
		hurdle2PositionX = cameraTransform.position.x;
		ourCar =carBody[PrefsData.selectedCar()];
		totelDis=ourCar.GetComponent<Race1CarMovement>().finalPosition;
		Invoke("generateHurdle",2f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void generateHurdle()	
	{
		firstTime = 2f;
		// Example: with the camera at x = 0 and conesLimit1 = 3, the first wave sets the cursor to
		// 9 and places coin pairs at 10, 11 and 12.
		coinPositionX = coinPositionX+9f;
		int lane= Random.Range(0,hurdlePositionY.Length);
		int order = 4;
		// Each branch fills the two lanes the hurdle leaves free with coins and records the
		// hurdle's sorting order; a lane above 2 keeps order 4 and gets no coins.
		if(lane == 0)
		{
			order = 8;
			for(int i=0;i< conesLimit1;i++)
			{
				coinPositionX ++;
				Vector3 firstCoinPosition = new Vector3(
					coinPositionX,
					hurdlePositionY[1],
					0f);
				Vector3 secondCoinPosition = new Vector3(
					coinPositionX,
					hurdlePositionY[2],
					0f);
				GameObject firstCoin = Instantiate (coin,firstCoinPosition,transform.rotation) as GameObject;
				GameObject secondCoin = Instantiate (coin,secondCoinPosition,transform.rotation) as GameObject;
				firstCoin.renderer.sortingOrder=4;
				secondCoin.renderer.sortingOrder=0;
			}
		}
		else if(lane == 1)
		{
			order = 4;
			for(int i=0;i< conesLimit1;i++)
			{
				coinPositionX ++;
				Vector3 firstCoinPosition = new Vector3(
					coinPositionX,
					hurdlePositionY[0],
					0f);
				Vector3 secondCoinPosition = new Vector3(
					coinPositionX,
					hurdlePositionY[2],
					0f);
				GameObject firstCoin = Instantiate (coin,firstCoinPosition,transform.rotation) as GameObject;
				GameObject secondCoin = Instantiate (coin,secondCoinPosition,transform.rotation) as GameObject;
				firstCoin.renderer.sortingOrder=8;
				secondCoin.renderer.sortingOrder=0;
			}
		}
		else if(lane == 2)
		{
			order = 0;
			for(int i=0;i< conesLimit1;i++)
			{
				coinPositionX ++;
				Vector3 firstCoinPosition = new Vector3(
					coinPositionX,
					hurdlePositionY[0],
					0f);
				Vector3 secondCoinPosition = new Vector3(
					coinPositionX,
					hurdlePositionY[1],
					0f);
				GameObject firstCoin = Instantiate (coin,firstCoinPosition,transform.rotation) as GameObject;
				GameObject secondCoin = Instantiate (coin,secondCoinPosition,transform.rotation) as GameObject;
				firstCoin.renderer.sortingOrder=8;
				secondCoin.renderer.sortingOrder=4;
			}
		}
		// The int overload of Random.Range excludes its maximum, so the hurdle always lands
		// exactly 8 units ahead of the camera.
		hurdlePositionX = cameraTransform.position.x + Random.Range(8,9);
		hurdleNo=Random.Range(0, hurdlesPrefab.Length);
		hurdlePosition= new Vector3(
			hurdlePositionX,
			hurdlePositionY[lane],
			0f);
		GameObject hurdle = Instantiate (hurdlesPrefab[hurdleNo],hurdlePosition,transform.rotation) as GameObject;
		hurdle.renderer.sortingOrder=order;

		// When the car's x equals totelDis/8 exactly, or the game is over, neither branch runs and
		// no further callback is queued.
		if(ourCar.transform.localPosition.x < totelDis/8f  && !Race3LifeController.isGameOver)
		{
			Invoke("generateHurdle",firstTime);
		}
		else if(ourCar.transform.localPosition.x > totelDis/8f  && !Race3LifeController.isGameOver)
		{
			// Both line cursors start 10 past the last phase-one hurdle; with the 9 added at the
			// start of generateHurdle2 and the first increment, the first hurdle sits 20 units
			// past it.
			hurdle1PositionX = hurdlePositionX+10f;
			hurdle2PositionX = hurdlePositionX+10f;
			Invoke("generateHurdle2",secondTime);
		}
	}
	
	void generateHurdle2()	
	{
		secondTime = 4f;
		// rows is 1 for one obstacle row and 2 for two rows.
		int rows = 1;
		// Past a quarter of totelDis the waves switch from one hurdle line to two.
		if(ourCar.transform.localPosition.x > totelDis/4f)
		{
			rows=2;
		}
		coinPositionX = coinPositionX+9f;
		// hurdle2PositionX only receives per-hurdle steps when a second line is built, so the two
		// cursors drift apart over time.
		hurdle1PositionX = hurdle1PositionX+9f;
		hurdle2PositionX = hurdle2PositionX+9f;
		int order1=0;
		int order2=0;
		int lane1 = Random.Range(0,hurdlePositionY.Length);
		int lane2 = lane1;
		if(rows!=1)
		{
			// The loop rerolls until the second line takes a different lane, which needs at least
			// two entries in hurdlePositionY.
			while(lane2 == lane1)
			{
				lane2 = Random.Range(0,hurdlePositionY.Length);
			}
			if(lane2 ==0)
			{
				order2=8;
			}
			else if(lane2==1)
			{
				order2=4;
			}
			else if(lane2==2)
			{
				order2=0;
			}
		}
		if(lane1==0)
		{
			order1=8;
		}
		else if(lane1==1)
		{
			order1=4;
		}
		else if(lane1==2)
		{
			order1=0;
		}

		// Each line gets 5 to 9 hurdles, drawn independently.
		int hurdlesLimit = Random.Range(5,10);
		
		int hurdlesLimit2 = Random.Range(5,10);
		
		// Hurdles are packed one unit apart; for example, with the cursor at 119 and 5 hurdles,
		// they go at 120 to 124 and the cursor ends at 124.
		for(int i=0;i< hurdlesLimit;i++)
		{
			hurdle1PositionX ++;
			
			Vector3 hurdlePosition1 = new Vector3(
				hurdle1PositionX,
				hurdlePositionY[lane1],
				0f);
			
			GameObject hurdle = Instantiate ( hurdlesPrefab[Random.Range(0, hurdlesPrefab.Length)],
			                                 hurdlePosition1, transform.rotation) as GameObject;
			hurdle.renderer.sortingOrder=order1;
			
		}
		if(rows!=1)
		{
			for(int i=0;i< hurdlesLimit2;i++)
			{
				hurdle2PositionX ++;
				
				Vector3 hurdlePosition2 = new Vector3(
					hurdle2PositionX,
					hurdlePositionY[lane2],
					0f);
				
				GameObject hurdle = Instantiate ( hurdlesPrefab[Random.Range(0, hurdlesPrefab.Length)],
				                                 hurdlePosition2, transform.rotation) as GameObject;
				hurdle.renderer.sortingOrder=order2;
				
			}
		}
		// With one line, coins go in pairs into the two other lanes; with two lines, only the
		// single free lane gets a coin column.
		if(rows==1)
		{
			 if(lane1 == 0 )
			{
				for(int i=0;i<conesLimit2;i++)
				{
					coinPositionX ++;
					Vector3 coinPosition1 = new Vector3(
						coinPositionX,
						hurdlePositionY[1],
						0f);
					Vector3 coinPosition2 = new Vector3(
						coinPositionX,
						hurdlePositionY[2],
						0f);
					GameObject coin1 = Instantiate ( coin,
					                                 coinPosition1, transform.rotation) as GameObject;
					GameObject coin2 = Instantiate ( coin,
					                                 coinPosition2, transform.rotation) as GameObject;
					coin1.renderer.sortingOrder=4;
					coin2.renderer.sortingOrder=0;
				}
			}
			else if(lane1 == 1 )
			{
				for(int i=0;i<conesLimit2;i++)
				{
					coinPositionX ++;
					Vector3 coinPosition1 = new Vector3(
						coinPositionX,
						hurdlePositionY[0],
						0f);
					Vector3 coinPosition2 = new Vector3(
						coinPositionX,
						hurdlePositionY[2],
						0f);
					GameObject coin1 = Instantiate ( coin,
					                                 coinPosition1, transform.rotation) as GameObject;
					GameObject coin2 = Instantiate ( coin,
					                                 coinPosition2, transform.rotation) as GameObject;
					coin1.renderer.sortingOrder=8;
					coin2.renderer.sortingOrder = 0;
				}
			}
			else if(lane1 == 2 )
			{
				for(int i=0;i<conesLimit2;i++)
				{
					coinPositionX ++;
					Vector3 coinPosition1 = new Vector3(
						coinPositionX,
						hurdlePositionY[0],
						0f);
					Vector3 coinPosition2 = new Vector3(
						coinPositionX,
						hurdlePositionY[1],
						0f);
					GameObject coin1 = Instantiate ( coin,
					                                 coinPosition1, transform.rotation) as GameObject;
					GameObject coin2 = Instantiate ( coin,
					                                 coinPosition2, transform.rotation) as GameObject;
					coin1.renderer.sortingOrder=8;
					coin2.renderer.sortingOrder=4;
				}
			}
		}
		else 
		{
			// Because lane2 differs from lane1, each pair out of lanes 0–2 leaves exactly one free
			// lane, and that lane's y and order are used here.
			if(lane1 == 0 )
			{
				if(lane2 == 1 )
				{
					for(int i=0;i<conesLimit2;i++)
					{
						coinPositionX ++;
						Vector3 coinPosition = new Vector3(
							coinPositionX,
							hurdlePositionY[2],
							0f);
						GameObject newCoin = Instantiate (coin,coinPosition,transform.rotation) as GameObject;
						newCoin.renderer.sortingOrder=0;
					}
				}
				else if(lane2 == 2 ){
					for(int i=0;i< conesLimit2;i++)
					{
						coinPositionX ++;
						Vector3 coinPosition = new Vector3(
							coinPositionX,
							hurdlePositionY[1],
							0f);
						
						GameObject newCoin = Instantiate (coin,coinPosition,transform.rotation) as GameObject;
						newCoin.renderer.sortingOrder=4;
					}
				}
			}
			else if(lane1 == 1 )
			{
				if(lane2 == 0  )
				{
					for(int i=0;i< conesLimit2;i++)
					{
						coinPositionX ++;
						Vector3 coinPosition = new Vector3(
							coinPositionX,
							hurdlePositionY[2],
							0f);
						
						GameObject newCoin = Instantiate (coin,coinPosition,transform.rotation) as GameObject;
						newCoin.renderer.sortingOrder=0;
					}
				}
				else if(lane2 == 2 )
				{
					for(int i=0;i< conesLimit2;i++)
					{
						coinPositionX ++;
						Vector3 coinPosition = new Vector3(
							coinPositionX,
							hurdlePositionY[0],
							0f);
						
						GameObject newCoin = Instantiate (coin,coinPosition,transform.rotation) as GameObject;
						newCoin.renderer.sortingOrder=8;
					}
				}
			}
			else if(lane1 == 2 )
			{
				if(lane2 == 1 )
				{
					for(int i=0;i< conesLimit2;i++)
					{
						coinPositionX ++;
						Vector3 coinPosition = new Vector3(
							coinPositionX,
							hurdlePositionY[0],
							0f);
						
						GameObject newCoin = Instantiate (coin,coinPosition,transform.rotation) as GameObject;
						newCoin.renderer.sortingOrder=8;
					}
				}
				else if(lane2 == 0 )
				{
					for(int i=0;i< conesLimit2;i++)
					{
						coinPositionX ++;
						Vector3 coinPosition = new Vector3(
							coinPositionX,
							hurdlePositionY[1],
							0f);
						
						GameObject newCoin = Instantiate (coin,coinPosition,transform.rotation) as GameObject;
						newCoin.renderer.sortingOrder=4;
					}
				}
			}
		}
		
		// Phase two keeps going until the car is within 40 units of totelDis or the game ends.
		if(ourCar.transform.localPosition.x < totelDis-40f && !Race3LifeController.isGameOver)
		{
			Invoke("generateHurdle2",secondTime);
		}
	}
}
