/*
 * Puts the saved look onto car carNo. Start sets the body, both tyres, the mirrors and the sticker
 * from the sprite arrays, using indices read through PrefsData. Awake plays the attached audio
 * when sound is on.
 */
using UnityEngine;

public class CarCustoms : MonoBehaviour {

	public Sprite[] colors;
	public Sprite[] mirrorColors;
	public Sprite[] stickers;
	public Sprite[] tyres;
	
	public GameObject carBody;
	public GameObject frontTyre;
	public GameObject backTyre;
	public GameObject mirrors;
	public GameObject sticker;

	public int carNo;


	void Awake()
	{
		if(AppController.isSound)
			audio.Play();
	}



	// Use this for initialization
	void Start () 
	{
	
		carBody.GetComponent<SpriteRenderer>().sprite = colors[PrefsData.selectedCarColor(carNo)];
		// Both tyres use the same saved tyre index. Each saved index must fall inside its sprite
		// array.
		frontTyre.GetComponent<SpriteRenderer>().sprite = tyres[PrefsData.selectedCarTyres(carNo)];
		backTyre.GetComponent<SpriteRenderer>().sprite = tyres[PrefsData.selectedCarTyres(carNo)];
		mirrors.GetComponent<SpriteRenderer>().sprite = mirrorColors[PrefsData.selectedCarMirror(carNo)];
		sticker.GetComponent<SpriteRenderer>().sprite = stickers[PrefsData.selectedCarSticker(carNo)];


	
	}
}
