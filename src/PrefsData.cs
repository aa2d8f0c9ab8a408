/*
 * Stores the chosen car, per-car customisations, the coin balance, unlock flags and three status
 * values in Unity PlayerPrefs through static helpers. Each setter writes one integer and calls
 * PlayerPrefs.Save at once. Each getter calls GetInt with no default, so a key never written reads
 * as 0. Per-car and per-item keys join a fixed prefix to the number, so car 3 uses "carColor3",
 * "carTyre3" and so on.
 */
using UnityEngine;

public class PrefsData: MonoBehaviour {

	public static void changeCar(int selectdCar){
		PlayerPrefs.SetInt ("ourCar", selectdCar);
		PlayerPrefs.Save ();
	}

	public static int selectedCar(){
		return PlayerPrefs.GetInt ("ourCar");
	}

	/// <summary>
	/// The arguments are the value first, then the car number. The value goes under that car's own
	/// key, so each car keeps its own colour.
	/// </summary>
	public static void changeCarColor(int userInput, int carNo)
	{
		PlayerPrefs.SetInt ("carColor"+carNo, userInput);
		PlayerPrefs.Save ();
	}

	public static int  selectedCarColor(int carNo){
		return PlayerPrefs.GetInt ("carColor"+carNo);
	}

	public static void changeCarTyres(int userInput, int carNo){
		PlayerPrefs.SetInt ("carTyre"+carNo, userInput);
		PlayerPrefs.Save ();
	}

	public static int  selectedCarTyres(int carNo){
		return PlayerPrefs.GetInt ("carTyre"+carNo);
	}

	public static void changeCarMirror(int userInput, int carNo){
		PlayerPrefs.SetInt ("carMirror"+carNo, userInput);
		PlayerPrefs.Save ();
	}

	public static int  selectedCarMirror(int carNo){
		return PlayerPrefs.GetInt ("carMirror"+carNo);
	}

	public static void changeCarSticker(int userInput, int carNo){
		PlayerPrefs.SetInt ("carSticker"+carNo, userInput);
		PlayerPrefs.Save ();
	}

	public static int  selectedCarSticker(int carNo){
		return PlayerPrefs.GetInt ("carSticker"+carNo);
	}

	/// <summary>
	/// This only ever writes 1 and nothing here clears it, so getCarStatuse returns 1 for a car
	/// passed here and 0 for any other.
	/// </summary>
	public static void changeCarStatuse(int carNo){
		PlayerPrefs.SetInt ("carStatuse"+carNo, 1);
		PlayerPrefs.Save ();
	}

	public static int getCarStatuse(int carNo){
		return PlayerPrefs.GetInt ("carStatuse"+carNo);
	}

	/// <summary>
	/// Reads, changes and writes one key. With 100 stored, CoinsAddition(25) stores 125, while
	/// CoinsDetection(30) would store 70. The amount is applied as given, so a negative argument
	/// reverses the direction.
	/// </summary>
	public static void CoinsAddition(int coin)
	{
		int coins = getCoinsStatus();
		coins = coins + coin;
		PlayerPrefs.SetInt ("Coins", coins);
		PlayerPrefs.Save ();
	}

	public static void CoinsDetection(int coin){
		int coins = getCoinsStatus();
		coins = coins - coin;
		PlayerPrefs.SetInt ("Coins", coins);
		PlayerPrefs.Save ();
	}

	public static int getCoinsStatus(){
		return PlayerPrefs.GetInt ("Coins");
	}

	/// <summary>
	/// Item unlocks are also only set to 1. Their prefixes differ from the per-car keys, so item
	/// numbers and car numbers never share a key.
	/// </summary>
	public static void changeColorStatus(int colorNo)
	{
		PlayerPrefs.SetInt ("color"+colorNo, 1);
		PlayerPrefs.Save ();
	}

	public static int getColorStatus(int colorNo){
		return PlayerPrefs.GetInt ("color"+colorNo);
	}

	public static void changeTyreStatus(int TyreNo)
	{
		PlayerPrefs.SetInt ("tyre"+TyreNo, 1);
		PlayerPrefs.Save ();
	}

	public static int getTyreStatus(int TyreNo){
		return PlayerPrefs.GetInt ("tyre"+TyreNo);
	}

	public static void changeMirrorStatus(int mirrorNo)
	{
		PlayerPrefs.SetInt ("mirror"+mirrorNo, 1);
		PlayerPrefs.Save ();
	}

	public static int getMirrorStatus(int mirrorNo){
		return PlayerPrefs.GetInt ("mirror"+mirrorNo);
	}

	public static void changeStickerStatus(int stickerNo)
	{
		PlayerPrefs.SetInt ("sticker"+stickerNo, 1);
		PlayerPrefs.Save ();
	}

	public static int getStickerStatus(int stickerNo){
		return PlayerPrefs.GetInt ("sticker"+stickerNo);
	}

	public static void changeSpeedStatus(int status){
		PlayerPrefs.SetInt ("speed", status);
		PlayerPrefs.Save ();
	}

	public static int getSpeedStatus(){
		return PlayerPrefs.GetInt ("speed");
	}

	public static void changeRepairStatus(int status){
		PlayerPrefs.SetInt ("repair", status);
		PlayerPrefs.Save ();
	}

	public static int getRepairStatus(){
		return PlayerPrefs.GetInt ("repair");
	}

	public static void changeMaintainanceStatus(int status){
		PlayerPrefs.SetInt ("maintainance", status);
		PlayerPrefs.Save ();
	}

	public static int getMaintainanceStatus(){
		return PlayerPrefs.GetInt ("maintainance");
	}
}
