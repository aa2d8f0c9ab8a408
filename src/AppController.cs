/*
 * Holds game-wide state in static fields, so any script can read or change it without a reference,
 * and the values belong to the class rather than to an object in a scene. The four helpers convert
 * between a 1280x720 reference layout and real screen pixels: getMWidth and getMHeight scale a
 * reference value up to the screen, and getRWidth and getRHeight undo that.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



using UnityEngine.UI;


public class AppController:MonoBehaviour
{

public static int showAdCount = 0;
    public static int selectedLevel = 1;
    public static int levelCoins = 0;

    public static int rollerCount = 0;
    public static Transform carTransform;
    public static Transform cameraTransform;
    public static bool isRacingEndDialogDone = false;
    public static bool isFillingNotDone = false;
    public static bool isDustOn = false;
    public static bool isSmokeOn = false;
    public static bool isBaseStart = false;
    public static bool isCarLoadOnBase = false;
    public static bool detaced;

    public static Vector2 offset;
    public static bool isMonyDialogBoxOn = false;
    public static bool isDialogBoxOn = false;
    public static bool isStoreDialogBoxOn = false;
    public static bool isQuit = false;
    public static bool isMusic = true;
    public static bool isSound = true;
    public static bool sum = true;
    public static bool chartBoostShow=false;
	public static bool chartBoostMainMenu=false;
	public static bool chartBoost=false;
    public static bool isScroller=false;
    public static bool isDialogue=false;
    public static bool showPurchaseDialogue=false;
	
    public static int isPurchased=0;
	

    public static int gamePlayed=1;
    public static int toPlay=1;
    public static bool isEating=false;
    public static Texture2D[] fingertexture=new Texture2D[10];
    public static int fingerselected=1;
    public static Vector3 initialPosition;
    public static bool isColored=true;
    public static int alreadyRated = 0;

    /// <summary>
    /// Maps a width on the 1280-wide reference to screen pixels through a percentage. On a
    /// 1920-pixel screen, 640 becomes 50 percent and then 960.
    /// </summary>
    public static float getMWidth(float pWidth){

        float actualWidth = (pWidth*100)/1280;
        float currentWidth = (actualWidth/100) * Screen.width;
        return currentWidth;
    }

    /// <summary>
    /// Uses the same scaling against 720 rows. On a 1080-pixel-high screen, 360 is 50 percent and
    /// becomes 540.
    /// </summary>
    public  static float getMHeight(float pHeight){

        float actualHeight = (pHeight*100)/720;
        float currentHeight = (actualHeight/100) * Screen.height;
        return currentHeight;
    }

    /// <summary>
    /// This is the inverse of getMWidth. On a 1920-pixel screen, 960 is 50 percent of the screen
    /// and maps back to 640 reference units.
    /// </summary>
    public static float getRWidth(float pWidth){
        
        float currentWidth = (pWidth*100)/Screen.width;
        float normalWidth = (currentWidth/100)*1280;
        return normalWidth;
    }

    public  static float getRHeight(float pHeight){

        float currentHeight = (pHeight*100)/Screen.height;
        float normalHeight = (currentHeight/100) * 720;
        return normalHeight;
    }
}
