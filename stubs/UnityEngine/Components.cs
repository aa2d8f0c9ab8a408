// A stand-in for the Unity engine, not the engine: the components that the game's scripts call,
// which keep what they were told for the host to read. There is no renderer and no physics solver.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public List<string> triggers = new List<string>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}

		internal override Component Copy()
		{
			Animator copy = (Animator)base.Copy();
			copy.bools = new Dictionary<string, bool>(bools);
			copy.triggers = new List<string>(triggers);
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Sprite : Object { }

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public enum ForceMode2D { Force }

	public class PhysicsMaterial2D : Object { }

	/// <summary>Forces and torques are summed, not solved. Host.cs rolls a body along x by its wheel motor.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 centerOfMass;
		public bool isKinematic;
		public float gravityScale = 1f;
		public float angularVelocity;
		public Vector3 force;
		public float torque;

		public void AddForce(Vector2 value, ForceMode2D mode = ForceMode2D.Force)
		{
			force += value;
		}

		public void AddTorque(float value, ForceMode2D mode = ForceMode2D.Force)
		{
			torque += value;
		}
	}

	public struct JointMotor2D
	{
		public float motorSpeed;
	}

	public class WheelJoint2D : Component
	{
		public JointMotor2D motor;
	}

	/// <summary>A box of size around its object, for the click test.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1f, 1f);

		public bool OverlapPoint(Vector2 point)
		{
			Vector3 centre = transform.position;
			return Mathf.Abs(point.x - centre.x) <= size.x / 2f && Mathf.Abs(point.y - centre.y) <= size.y / 2f;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;

		public Collision2D(GameObject other)
		{
			gameObject = other;
		}
	}

	public class HideInInspector : System.Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

namespace UnityEngine.UI
{
	public class Text { }
}
