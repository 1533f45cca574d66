using UnityEngine;

/// <summary>
/// The game camera: eases after its target, the player's car unless something else is set.
/// </summary>
public class SmoothCamera2D : MonoBehaviour
{
	private static SmoothCamera2D _instance;

	/// <summary>
	/// Found on first access and cached.
	/// </summary>
	public static SmoothCamera2D instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<SmoothCamera2D>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Seconds the camera takes to catch up.
	/// </summary>
	public float dampTime = 0.15f;

	/// <summary>
	/// Where the camera looks from, relative to the target: a little ahead and above.
	/// </summary>
	public Vector3 Offset = new Vector3(5f, 2f, 0f);

	private Transform target;
	private Vector3 velocity = Vector3.zero;

	void Start()
	{
		if (target == null && Car.instance != null)
		{
			target = Car.instance.transform;
		}
	}

	void LateUpdate()
	{
		if (target != null)
		{
			Vector3 destination = target.position + Offset;
			// The camera keeps its own depth.
			destination.z = transform.position.z;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}

	public void SetTarget(Transform newTarget)
	{
		target = newTarget;
	}
}
