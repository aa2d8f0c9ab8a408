// A stand-in for the Unity engine, not the engine: input, screen, camera, GUI, application and
// saved settings, with only the members that the game's scripts call. What the host gives or reads
// goes through Host.cs.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Stationary, Ended }

	/// <summary>Mouse button 0 and keys as the host gave them for this step.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down, held, up;
		internal static KeyCode? keyUp;

		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	/// <summary>An orthographic camera of half height orthographicSize, centred on its object.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		private float fixedAspect;

		public static Camera main => Host.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		/// <summary>The screen's width over its height, until a value is set.</summary>
		public float aspect
		{
			get => fixedAspect > 0f ? fixedAspect : (float)Screen.width / Screen.height;
			set => fixedAspect = value;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3((position.x - centre.x) / (orthographicSize * aspect) * Screen.width / 2f + Screen.width / 2f,
				(position.y - centre.y) / orthographicSize * Screen.height / 2f + Screen.height / 2f, position.z - centre.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x - Screen.width / 2f) / (Screen.width / 2f) * orthographicSize * aspect,
				centre.y + (position.y - Screen.height / 2f) / (Screen.height / 2f) * orthographicSize, centre.z + position.z);
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	/// <summary>Draws nothing: what a step drew is kept in Host.drawn.</summary>
	public static class GUI
	{
		public static Color color = new Color(1f, 1f, 1f);

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Host.drawn.Add($"label {text} at ({position.x:0}, {position.y:0}) size {style.fontSize}");
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Host.drawn.Add($"texture {position.width:0}x{position.height:0} {color}");
		}
	}

	/// <summary>Loads and quits nothing: the host reads what was asked.</summary>
	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Host.loadedLevel = index;
		}

		public static void Quit()
		{
			Host.quitAsked = true;
		}
	}

	/// <summary>Whole numbers by key; Save writes them to a file in the working folder that the next run reads.</summary>
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";
		internal static readonly Dictionary<string, int> values = File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

		public static void Save()
		{
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
