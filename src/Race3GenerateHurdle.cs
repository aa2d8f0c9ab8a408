/*
 * Spawns hurdles once, 1 s after start, at a fixed y. There are two groups of 2 or 3 hurdles, the
 * first starting 12 units right of the main camera. Each hurdle is 10 to 15 units after the one
 * before, with 5 more units between the groups.
 */
using UnityEngine;

public class Race3GenerateHurdle : MonoBehaviour {
	public GameObject hurdlePrefab;
	public GameObject[] carBody;
	private float hurdlePositionX;
	private Transform cameraTransform;
	public float hurdlePositionY;
	private Vector3 hurdlePosition;
	private GameObject ourCar;
	private float totelDis;
	// Use this for initialization
	void Start () {
		cameraTransform = Camera.main.transform;
		hurdlePositionX = cameraTransform.position.x + 12f;
		ourCar = carBody[PrefsData.selectedCar()];
		totelDis = ourCar.GetComponent<Race3CarMovement>().finalPosition;
		Invoke("generateHurdles",1f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void generateHurdles(){
		
		int randomHurdles = UnityEngine.Random.Range(2,4);
		for(int j= 0 ; j < 2;j++){
		for(int i = 0;i<randomHurdles ;i ++ ){
			hurdlePositionX += UnityEngine.Random.Range(10f,15f);
			hurdlePosition = new Vector3(hurdlePositionX, hurdlePositionY,0f);
			Instantiate(hurdlePrefab,hurdlePosition,transform.rotation);
		}
		hurdlePositionX += 5f;
		}

	}
}
