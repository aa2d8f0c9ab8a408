using UnityEngine;

public class NotEnoughAnimController : MonoBehaviour {

	public GameObject parent;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void atAnimEnd()
	{
		// Clearing this flag lets station clicks in CarMovementController work again.
		AppController.isMonyDialogBoxOn = false;
		parent.SetActive(false);
	}
}
