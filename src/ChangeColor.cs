/*
 * Animation events for the colour-change animation. changeColor puts the saved colour sprite on
 * the body of the selected car. atAnimEnd clears SelectColor.isColorAnimOn and hides this object.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour {

	public GameObject[] carBody;
	public Sprite[] car1Colors;
	public Sprite[] car2Colors;
	public Sprite[] car3Colors;

	/// <summary>
	/// Cars 0, 1 and 2 each have their own sprite array. Any other selected car changes nothing.
	/// </summary>
	void changeColor()
	{
		if (PrefsData.selectedCar() == 0)
		{
			carBody[PrefsData.selectedCar()].GetComponent<SpriteRenderer>().sprite =
                car1Colors[PrefsData.selectedCarColor(PrefsData.selectedCar())];
		}
		else if (PrefsData.selectedCar() == 1)
		{
			carBody[PrefsData.selectedCar()].GetComponent<SpriteRenderer>().sprite = 
                car2Colors[PrefsData.selectedCarColor(PrefsData.selectedCar())];
		}
		else if (PrefsData.selectedCar() == 2)
		{
			carBody[PrefsData.selectedCar()].GetComponent<SpriteRenderer>().sprite =
                car3Colors[PrefsData.selectedCarColor(PrefsData.selectedCar())];
		}
	}

	void atAnimEnd()
	{
		SelectColor.isColorAnimOn = false;
		gameObject.SetActive(false);

	}
}
