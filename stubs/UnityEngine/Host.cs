// A stand-in for the Unity engine, not the engine: the host's part. It runs a scene's steps as the
// engine would, takes input for a step and keeps what was drawn, loaded or quit for the host to read.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Every object in the scene; a new GameObject joins it.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		/// <summary>What OnGUI drew in the last step.</summary>
		public static readonly List<string> drawn = new List<string>();
		internal static float time;
		public static int loadedLevel = -1;
		public static bool quitAsked;

		/// <summary>An empty scene, default screen and input, no saved settings, a fixed random seed.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroyed.Clear();
			invokes.Clear();
			drawn.Clear();
			time = 0f;
			loadedLevel = -1;
			quitAsked = false;
			Screen.width = 1280;
			Screen.height = 720;
			Input.down = Input.held = Input.up = false;
			Input.keyUp = null;
			PlayerPrefs.values.Clear();
			Random.generator = new System.Random(1);
		}

		/// <summary>Mouse button 0 goes down at a screen point in the next step and stays held.</summary>
		public static void Down(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.down = Input.held = true;
		}

		/// <summary>Mouse button 0 comes up at a screen point in the next step.</summary>
		public static void Up(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.up = true;
			Input.held = false;
		}

		public static void KeyUp(KeyCode key)
		{
			Input.keyUp = key;
		}

		/// <summary>
		/// Each step: Awake and OnEnable for scripts newly active, Start once, FixedUpdate, the wheel
		/// motors' roll, Update, the Invokes that are due, OnGUI, then the destroyed objects go.
		/// </summary>
		public static void Step(int count = 1)
		{
			for (int i = 0; i < count; i++)
			{
				List<MonoBehaviour> scripts = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
				foreach (MonoBehaviour script in scripts)
				{
					bool on = script.enabled && script.gameObject.activeInHierarchy;
					if (on && !script.wasOn)
					{
						if (!script.awoken)
							Call(script, "Awake");
						script.awoken = true;
						Call(script, "OnEnable");
					}
					script.wasOn = on;
				}
				foreach (MonoBehaviour script in scripts.Where(s => Running(s) && !s.started))
				{
					script.started = true;
					Call(script, "Start");
				}
				Run(scripts, "FixedUpdate");
				foreach (GameObject o in objects.Where(o => o.activeInHierarchy))
				{
					Rigidbody2D body = o.GetComponent<Rigidbody2D>();
					WheelJoint2D joint = o.GetComponent<WheelJoint2D>();
					if (body != null && joint != null && !body.isKinematic)
						o.transform.position -= new Vector3(joint.motor.motorSpeed * Mathf.Deg2Rad * 0.5f * Time.deltaTime, 0f, 0f);
				}
				Run(scripts, "Update");
				time += Time.deltaTime;
				foreach (var due in invokes.Where(invoke => invoke.time <= time + 0.001f).ToList())
				{
					invokes.Remove(due);
					Call(due.behaviour, due.method);
				}
				drawn.Clear();
				Run(scripts, "OnGUI");
				objects.RemoveAll(destroyed.Contains);
				invokes.RemoveAll(invoke => destroyed.Contains(invoke.behaviour.gameObject));
				destroyed.Clear();
				Input.down = Input.up = false;
				Input.keyUp = null;
			}
		}

		private static bool Running(MonoBehaviour script) => script.awoken && script.enabled && script.gameObject.activeInHierarchy;

		private static void Run(List<MonoBehaviour> scripts, string method)
		{
			foreach (MonoBehaviour script in scripts)
				if (Running(script))
					Call(script, method);
		}

		/// <summary>Calls a script's method by name, with the value when it takes one.</summary>
		internal static void Call(MonoBehaviour script, string name, object value = null)
		{
			MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}
