using UnityEngine;

/// <summary>
/// Fades the screen to a colour, loads a level, fades back and removes itself.
/// </summary>
public class AutoFade : MonoBehaviour {

	private int level;
	private float fadeOutTime, fadeInTime;
	private Color color;
	private float alpha;
	private bool isLoaded;
	private Texture2D texture = new Texture2D(1, 1);

	public static void LoadLevel(int level, float fadeOutTime, float fadeInTime, Color color)
	{
		AutoFade fade = new GameObject("AutoFade").AddComponent<AutoFade>();
		fade.level = level;
		fade.fadeOutTime = fadeOutTime;
		fade.fadeInTime = fadeInTime;
		fade.color = color;
	}

	// Update is called once per frame
	void Update () 
	{
		if(!isLoaded)
		{
			alpha = Mathf.Clamp(alpha + Time.deltaTime / fadeOutTime, 0f, 1f);
			if(alpha >= 1f)
			{
				Application.LoadLevel(level);
				isLoaded = true;
			}
		}
		else
		{
			alpha = Mathf.Clamp(alpha - Time.deltaTime / fadeInTime, 0f, 1f);
			if(alpha <= 0f)
			{
				Destroy(gameObject);
			}
		}
	}

	void OnGUI()
	{
		GUI.color = new Color(color.r, color.g, color.b, alpha);
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), texture);
	}
}
