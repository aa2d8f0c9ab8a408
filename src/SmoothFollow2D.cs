using UnityEngine;

public class SmoothFollow2D : MonoBehaviour {

	public Transform target;

	private Vector2 velocity;
	private float smoothTime = 0.3f;

	void FixedUpdate()
	{
		// Eases the camera's x toward the target's, as the race controllers ease their parent.
		transform.position = new Vector3(
			Mathf.SmoothDamp(transform.position.x, target.position.x, ref velocity.x, smoothTime),
			transform.position.y, transform.position.z);
	}
}
