/*
 * Moves the selected car between three lanes in response to Gestures.ups and Gestures.downs, and
 * keeps parent trailing the camera's x through SmoothDamp. A lane change sets the target lane and
 * sorting orders at once. Update then eases carParent's y toward linePosition over several frames,
 * while isChange blocks further swipes.
 */
using UnityEngine;

public class Race1CarController : MonoBehaviour {

	public GameObject[] carBody;
	public GameObject ourCamera;
	
	public Vector2 velocity;
	public float smoothTime = 0.1f;
	public float[] linePosition;
	/// <summary>
	/// carOnThisLine is the current lane (0–2, starting at 1); endLinePos is the linePosition index
	/// the running move heads for.
	/// </summary>
	private int carOnThisLine=1,endLinePos;
	private bool isChange;
	private float timer;
	public GameObject carParent;

	public GameObject parent;
	public GameObject[] frontTyre, backTyre,sticker,mirror;
	public ParticleSystem[] carSmoke;
	public GameObject[] dust;
	void Awake()
	{
		if(AppController.isDustOn)
		{
			dust[PrefsData.selectedCar()].SetActive(true);
		}
		else
		{
			dust[PrefsData.selectedCar()].SetActive(false);
		}
	}

	// Use this for initialization
	void Start () {

		if(AppController.isSmokeOn)
		{
			carSmoke[PrefsData.selectedCar()].Play();
		}
		else
			carSmoke[PrefsData.selectedCar()].Stop();
		ourCamera.GetComponent<SmoothFollow2D>().target=carBody[PrefsData.selectedCar()].transform ;
		carOnThisLine = 1;
		setLayer(5,6,7);

	}

	void FixedUpdate()
	{
		parent.transform.position = new Vector3(
			Mathf.SmoothDamp(parent.transform.position.x,ourCamera.transform.position.x,ref velocity.x,smoothTime), 
			parent.transform.position.y , 0);
	}

	void Update () {
		
				// A swipe flag is cleared even while a move is running or at the edge lane, so
				// such swipes are dropped rather than queued.
				if (!Race3LifeController.isGameOver) {
			if (Gestures.ups) {
				if (!isChange) {
					if (carOnThisLine == 1) {
						setLayer (1, 2, 3);
						endLinePos = 2;
						carOnThisLine = 2;
						isChange = true;
					} else if (carOnThisLine == 0) {
						setLayer (5, 6, 7);
						endLinePos = 1;
						carOnThisLine = 1;
						isChange = true;
					}
				}
				Gestures.ups = false;
			} else if (Gestures.downs) {
						if (!isChange) {
								if (carOnThisLine == 1) {
										setLayer (9, 10, 11);
										endLinePos = 0;
										carOnThisLine = 0;
										isChange = true;
								} else if (carOnThisLine == 2) {
										setLayer (5, 6, 7);
										endLinePos = 1;
										carOnThisLine = 1;
										isChange = true;
								}
						}
						Gestures.downs = false;
				}
		}
		if (isChange) {

						// timer grows by 0.1 per frame, so a move takes about ten frames whatever
						// the frame time. Lerping from the current y each frame eases it out, and
						// the final snap sets the exact lane y.
						if (timer < 1) {
								carParent.transform.position = new Vector3 (carParent.transform.position.x, Mathf.Lerp (carParent.transform.position.y, linePosition [endLinePos], timer), 0);

						}

						timer += 0.1f;
						if (timer >= 1) {
				carParent.transform.position=new Vector3(carParent.transform.position.x,linePosition[endLinePos],0);
								timer = 0;
								isChange = false;
						}
				}
	}

	/// <summary>
	/// Lane 2 uses orders 1–3, lane 1 uses 5–7 and lane 0 uses 9–11, which interleave with the
	/// hurdle orders 0, 4 and 8 within the same sorting layer.
	/// </summary>
	void setLayer(int bodyLayerNo,int tyrelayerNo,int otherLayerNo)
	{
			carBody [PrefsData.selectedCar ()].renderer.sortingOrder = bodyLayerNo;
		frontTyre[PrefsData.selectedCar()].renderer.sortingOrder=tyrelayerNo;
		backTyre[PrefsData.selectedCar()].renderer.sortingOrder=tyrelayerNo;
		sticker[PrefsData.selectedCar()].renderer.sortingOrder=otherLayerNo;
		mirror[PrefsData.selectedCar()].renderer.sortingOrder=otherLayerNo;
	}
	
}
