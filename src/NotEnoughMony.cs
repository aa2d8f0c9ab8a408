/*
 * Draws carPrice with testFont at this object's on-screen spot every GUI pass. The font size and
 * vertical offset are scaled through AppController.
 */
using UnityEngine;

public class NotEnoughMony : MonoBehaviour {

	public GUIStyle testFont;
	public Vector2 textPosition;
	public float textPosition1Offset;
	
	public string carPrice;
	
	string barCoins;
	
	// Use this for initialization
	void Awake () {
		textPosition = Camera.main.WorldToScreenPoint(transform.position);
		
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {


	}
	
	void OnGUI () 
	{
		// The position is worked out again on each GUI pass, so the text follows the object and
		// the camera.
		textPosition = Camera.main.WorldToScreenPoint(transform.position);
		
		testFont.fontSize = (int)AppController.getMWidth(40);
		
		barCoins = carPrice.ToString();
		
		// The screen point counts y up from the bottom while GUI counts down from the top, so y is
		// flipped with Screen.height.
		GUI.Label (new Rect (textPosition.x, 
		                     Screen.height - (textPosition.y +AppController.getMHeight(textPosition1Offset)), 
		                     0, 0), barCoins, testFont);
	}
}
