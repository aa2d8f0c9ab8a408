/*
 * A button that opens the roller. It works only while AppController.rollerCount is below 3, and
 * its sprite shows whether it is still available.
 */
using UnityEngine;

public class RollerOn : MonoBehaviour {

	public GameObject rollerParent;
	
	public static bool isRollerOn=false;

	public Sprite on, off;
	
	void Start () 
	{
		
		// Counts 0 to 2 show the on sprite. Any higher count shows off.
		if (AppController.rollerCount < 3)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = on;
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = off;
		}
		
		rollerParent.SetActive(false);
		
	}
	void Update () 
	{
		if(Utility.isClickedUp_2D(collider2D) && AppController.rollerCount < 3)
		{
			Utility.SoundPollInitCall();
			if(!isRollerOn)
			{
				rollerParent.SetActive(true);
				isRollerOn = true;
				
			}
			
		}
		
		// Switches the sprite to off as soon as the count reaches 3 during play.
		if(AppController.rollerCount == 3)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = off;
		}
	}
}
