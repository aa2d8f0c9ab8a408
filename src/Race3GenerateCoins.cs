/*
 * Places coins once along the track. Start sets the first x 12 units right of the main camera and
 * calls generateCoins1 after 1 s. generateCoins1 starts generateCoins2 after 2 s, and
 * generateCoins2 starts generateCoins3 after 2 s more. The last two build stacked rows and share
 * coinPositionY[1].
 */
using UnityEngine;

public class Race3GenerateCoins : MonoBehaviour {
	public GameObject coin;
	public GameObject[] carBody;
	private GameObject[] coinClone;
	public float firstTime;
	private Transform cameraTransform;
	private float coinPositionX;
	public float[] coinPositionY;
	private Vector3 coinPosition;
	private GameObject ourCar;
	private float totelDis;
	private bool isCoinsOn;
	public float coinsPositionX2;
	public float coinsPositionX3;
	// Use this for initialization
	void Start () {
		cameraTransform = Camera.main.transform;
		coinPositionX = cameraTransform.position.x + 12f;
		ourCar = carBody[PrefsData.selectedCar()];
		totelDis = ourCar.GetComponent<Race3CarMovement>().finalPosition;
		Invoke("generateCoins1",1f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void generateCoins1(){
		
		// The integer Range excludes its upper bound, so this gives 7 to 9 coins. A second row, 40
		// units on, has a third as many by integer division: 9 gives 3, 7 gives 2.
		int randomCoins = UnityEngine.Random.Range(7,10);
		for(int j= 0 ; j < 2;j++){
		for(int i = 0;i<randomCoins ;i ++ ){
			coinPositionX += UnityEngine.Random.Range(2f,5f);
			coinPosition = new Vector3(coinPositionX, coinPositionY[0],0f);
			Instantiate(coin, coinPosition,transform.rotation);
		}
		coinPositionX += 40f;
		randomCoins = randomCoins/3;
		}
		Invoke("generateCoins2",2f);
	}
	
	//up
	void generateCoins2(){
		// Builds 2 to 4 rows of 7 to 9 coins, spaced 1 unit apart. Each row starts again just
		// after coinsPositionX2 and sits 1 unit higher.
		int randomCoins = UnityEngine.Random.Range(7,10);
		int randomrepeat = UnityEngine.Random.Range(2,5);
		float tempPos = coinsPositionX2;
		for(int j= 0 ; j <randomrepeat;j++){
		for(int i = 0;i<randomCoins ;i ++ ){
			coinsPositionX2 += 1;
			Vector3 coinPosition1 = new Vector3(coinsPositionX2, coinPositionY[1],0f);
			Instantiate(coin, coinPosition1,transform.rotation);
		}
		coinsPositionX2 = tempPos;
		// The raised height is kept in the shared array, so generateCoins3 stacks upward from
		// where this method stopped. For example, three rows starting at y 2 leave the value at 5.
		coinPositionY[1] += 1;
		}
		
		Invoke("generateCoins3",2f);
	}
	
	//up
	void generateCoins3(){
		int randomCoins = UnityEngine.Random.Range(7,10);
		int randomrepeat = UnityEngine.Random.Range(2,5);
		float tempPos = coinsPositionX3;
		for(int j= 0 ; j <randomrepeat;j++){
		for(int i = 0;i<randomCoins ;i ++ ){
			coinsPositionX3 += 1;
			Vector3 coinPosition1 = new Vector3(coinsPositionX3, coinPositionY[1],0f);
			Instantiate(coin, coinPosition1,transform.rotation);
		}
		coinsPositionX3 = tempPos;
		coinPositionY[1] += 1;
		}
	}
}
