/*
 * Each enable resets lives to 4 and clears the static isGameOver flag. Update sets that flag below
 * 1 life, and Race3CarMovement reads it. OnGUI draws the count scaled to the screen.
 */
using UnityEngine;

public class Race3LifeController : MonoBehaviour {
	 
	public GUIStyle testFont;
	public Vector2 textPosition;
	public static int lifeLeft = 0;
	public string lifes;
	public static bool isGameOver;
	void OnEnable(){
		lifeLeft = 4;
		lifes = lifeLeft.ToString();
		isGameOver = false;
	}
	void Awake(){
	}
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		if(lifeLeft < 1){
			isGameOver =true;
		}
	}
	void OnGUI(){
		testFont.fontSize = (int)AppController.getMWidth(40f);
		// A negative count is not shown; the label keeps the last non-negative value.
		if(lifeLeft >= 0){
			lifes = lifeLeft.ToString ();
		}
		GUI.Label(new Rect(AppController.getMWidth(textPosition.x),AppController.getMHeight(textPosition.y),0f,0f),lifes,testFont);
	}
}
