/*
 * On its first hit by a "Player" object, the hurdle plays its sound if sound is on and takes one
 * life. It then triggers the "on" animations on the player and on itself, and turns into a
 * low-gravity trigger. The isCollideTOPlayer flag limits it to one life per hurdle.
 */
using UnityEngine;

public class Race3HurdleDestroy : MonoBehaviour {
	
	private GameObject ourCar;
	private GameObject ourCamera;
	private bool isCollideTOPlayer;
	void Awake(){
		
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}	
	void OnCollisionEnter2D(Collision2D detectedCollider){
		if(detectedCollider.gameObject.tag == "Player" && !isCollideTOPlayer){
			if(AppController.isSound && !audio.isPlaying){
				audio.Play();
			}
			Race3LifeController.lifeLeft--;
			ourCar = GameObject.FindGameObjectWithTag("Player");
			ourCar.GetComponent<Animator>().SetTrigger("on");
			rigidbody2D.gravityScale = 0.1f ;
			this.gameObject.collider2D.isTrigger = true;
			this.gameObject.GetComponent<Animator>().SetTrigger("on");
			isCollideTOPlayer = true;
		}
		// Touching a "hurdleDestroyer" object removes the hurdle.
		if(detectedCollider.gameObject.tag == "hurdleDestroyer"){
			Destroy(this.gameObject);
		}
	}
	private void atAnimEnd(){
		Destroy(this.gameObject);
	}
}
