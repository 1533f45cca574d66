using UnityEngine;

/// <summary>
/// Drives the boss car along the track once the countdown is over, at its own top speed. The
/// wheels (WheelTouchingGround) report whether they touch the ground.
/// </summary>
public class AiCarController : MonoBehaviour
{
	/// <summary>
	/// Lets FramePhysicsAdjustments move the center of mass every frame.
	/// </summary>
	public bool debugging;

	public bool fWheelDown;
	public bool rWheelDown;

	/// <summary>
	/// The body the wheels cast their ground rays from.
	/// </summary>
	public GameObject frame;

	/// <summary>
	/// Top speed in km/h.
	/// </summary>
	public float TopSpeed = 60f;

	/// <summary>
	/// Acceleration in units/s².
	/// </summary>
	public float Acceleration = 8f;

	private const float KMH_PER_UNIT = 3.6f;
	private const float ROLLING_FRICTION = 2f;

	void Update()
	{
		Vector2 velocity = rigidbody2D.velocity;
		float maxVelocity = TopSpeed / KMH_PER_UNIT;
		// Paused covers the countdown; after the player's death the boss rolls out.
		if (!GameManager.IsPaused && !GameManager.IsDead)
		{
			if (velocity.x < maxVelocity)
			{
				velocity.x += Acceleration * Time.deltaTime;
				if (velocity.x > maxVelocity)
					velocity.x = maxVelocity;
			}
		}
		else if (velocity.x > 0)
		{
			velocity.x -= ROLLING_FRICTION * Time.deltaTime;
			if (velocity.x < 0)
				velocity.x = 0;
		}

		// Like the player's car, it rests on the track.
		float ground = RalvarexGenerator.GetGroundHeight(transform.position.x) + Car.RIDE_HEIGHT;
		if (transform.position.y <= ground)
		{
			transform.position = new Vector3(transform.position.x, ground, transform.position.z);
			if (velocity.y < 0)
				velocity.y = 0;
		}
		rigidbody2D.velocity = velocity;

		AiCarInfo.isFrontAir = !fWheelDown;
		AiCarInfo.isRearAir = !rWheelDown;
	}
}
