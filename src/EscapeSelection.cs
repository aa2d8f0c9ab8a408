/*
 * When Escape is released with no roller or dialog open, isBaseStart is cleared and scene sceneNo
 * is loaded with a fade in fadeColor.
 */
using UnityEngine;

public class EscapeSelection : MonoBehaviour {
		
	public int sceneNo;

	public Color fadeColor;
	
	void Start () 
	{
		
	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !RollerOn.isRollerOn && !AppController.isDialogue)
		{
			AppController.isBaseStart = false;
			AutoFade.LoadLevel(sceneNo, 1, 2, fadeColor);
		}
		
	}
}
