using UnityEngine;

public class NotEnoughMonyCancel : MonoBehaviour {

	public GameObject parent;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClickedUp_2D(collider2D))
		{
			Utility.SoundPollInitCall();
			// Only fires the close trigger. AppController.isMonyDialogBoxOn is not cleared here.
			parent.GetComponent<Animator>().SetTrigger("on");
		}
	}
}
