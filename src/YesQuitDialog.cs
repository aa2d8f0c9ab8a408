/*
 * On a click, the quit dialog starts its closing animation, and the action waits for quitTime to
 * run out. Scene 1 quits the application. Any other scene resets the dialog flags and loads scene
 * 2.
 */
using UnityEngine;

public class YesQuitDialog : MonoBehaviour {

	public int sceneNo;
	public GameObject parent;
	public float quitTime;

    private bool isYes;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClickedUp_2D(collider2D) && !AppController.isDialogue)
		{
			Utility.SoundPollInitCall();
			parent.GetComponent<Animator>().SetTrigger("on");
			AppController.isQuit = true;
            isYes = true;
		}

        // quitTime drops 0.01 per frame, so a value of 1 waits about 100 frames. isYes stays set,
        // so once time is up the action repeats every frame.
        if (isYes)
        {
            if (quitTime <= 0)
            {
                if (sceneNo == 1)
                {
                    Application.Quit();
                }
                else
                {
                    EscapeScriptMainGame.isQuitDialogOn = false;
                    EscapeScript.isRatus = false;
                    AppController.isQuit = false;
                    Application.LoadLevel(2);
                }
            }
            quitTime -= 0.01f;
        }
	}
}
