/*
 * Enables only the selected car, sets its dust and smoke effects from the app settings, and points
 * the camera's SmoothFollow2D at that car's body. Each physics step a parent object eases its x
 * toward the camera. A click on the controller collider makes the car jump, up to twice until it
 * touches a "Tyres" object.
 */
using UnityEngine;

public class Race3CarController : MonoBehaviour {
	public GameObject[] carBody;
	public GameObject ourCamera;
	public GameObject[] cars;
	public Vector2 velocity;
	public float smoothTime = 0.1f;
	
	private float carOnThisHight;
	private bool isChange;
	
	private float timer;
	private float jumpHight = 1000f; 
	private int jumpNo;
	public GameObject[] carParent;
	public GameObject parent;
	public ParticleSystem[] carSmoke;
	public GameObject[] dust;
	public GameObject cotrollerCollider;
	private void Awake(){
		for(int i = 0 ;i < cars.Length;i++){
			cars[i].SetActive(false);
		}
		// All cars are disabled first, so only this one stays active; the selected index must be
		// valid for cars, dust, carSmoke, carBody and carParent.
		cars[PrefsData.selectedCar()].SetActive(true);
		if(AppController.isDustOn){
			dust[PrefsData.selectedCar()].SetActive(true);
		}else{
			dust[PrefsData.selectedCar()].SetActive(false);
		}
	}
	// Use this for initialization
	void Start () {
		if(AppController.isSmokeOn){
			carSmoke[PrefsData.selectedCar()].Play();
		}else{
			carSmoke[PrefsData.selectedCar()].Stop();
		}
		ourCamera.GetComponent<SmoothFollow2D>().target = carBody[PrefsData.selectedCar()].transform;
		carOnThisHight = carParent[PrefsData.selectedCar()].transform.position.y;
		

	}
	void FixedUpdate(){
		// velocity.x carries SmoothDamp's speed from one call to the next; y is kept and z is
		// forced to 0.
		parent.transform.position = new Vector3(Mathf.SmoothDamp(parent.transform.position.x,ourCamera.transform.position.x,ref velocity.x,smoothTime),parent.transform.position.y,0f);
	}	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(cotrollerCollider.GetComponent<Collider2D>())){
			// The count allows jumps at 0 and 1, so two jumps at most before landing resets it.
			if(jumpNo < 2){
			carBody[PrefsData.selectedCar()].rigidbody2D.AddForce(Vector3.up * jumpHight);
			jumpNo += 1;
			}
		}
		

	}
	
	void OnCollisionEnter2D(Collision2D detected){
		if(detected.gameObject.tag == "Tyres"){
			jumpNo = 0;
		}
	}
}
