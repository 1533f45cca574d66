using UnityEngine;

/// <summary>
/// The player's car. The pedal held down (GameEvents.PressedButton) drives it on the ground and
/// turns it in the air; speed, pull and turn come from the vehicle's settings, placed between
/// their min and max by the upgrade levels. A tap on the boost or spring button uses one.
/// </summary>
public class Car : MonoBehaviour
{
	#region static vars
	private static Car _instance;

	/// <summary>
	/// Found on first access and cached.
	/// </summary>
	public static Car instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<Car>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Seconds a boost lasts.
	/// </summary>
	public static float FartingTime = 2f;
	#endregion

	#region private vars
	private const string GAS_PEDAL = "Gas";
	private const string BRAKE_PEDAL = "Break";
	private const string BOOST_BUTTON = "Boost";
	private const string SPRING_BUTTON = "Spring";

	/// <summary>
	/// The settings give speeds in km/h; a world unit is a meter.
	/// </summary>
	private const float KMH_PER_UNIT = 3.6f;

	/// <summary>
	/// Motor torque per unit/s² of acceleration.
	/// </summary>
	private const float TORQUE_PER_ACCELERATION = 500f;

	/// <summary>
	/// Reverse tops out at this part of the top speed.
	/// </summary>
	private const float REVERSE_SPEED = 0.5f;

	/// <summary>
	/// A boost may push the car past its top speed by this factor.
	/// </summary>
	private const float BOOST_SPEED = 1.5f;

	/// <summary>
	/// Slowing in units/s² while rolling with no pedal held.
	/// </summary>
	private const float ROLLING_FRICTION = 2f;

	/// <summary>
	/// Upward speed of a spring jump: with the usual gravity scale of 4 the car stays in the air
	/// about 1.3 s, past the 0.75 s an air trick needs (StatsCounter).
	/// </summary>
	private const float JUMP_SPEED = 25f;

	/// <summary>
	/// Turn in the air, in degrees per second, per point of the vehicle's spin setting.
	/// </summary>
	private const float SPIN_RATE = 4f;

	/// <summary>
	/// Height of the car's origin above the ground it rests on.
	/// </summary>
	public const float RIDE_HEIGHT = 1f;

	private FreakData.Vehicle vehicle;
	private float topSpeed;
	private float acceleration;
	private float spinSpeed;
	private Camera guiCamera;
	private bool motorsDisabled;
	private bool isFarting;
	#endregion

	#region Unity methods
	void Start()
	{
		vehicle = GameInfo.CurrentVehicle;
		BaseCarSettings settings = vehicle.CarSettings;

		float speedLevel = (float)vehicle.TopSpeedUpgrades / Constants.VEHICLE_TOP_UPGRADE;
		topSpeed = Mathf.Lerp(settings.minSpeed, settings.maxSpeed, speedLevel) * (1 + vehicle.SpeedExtraMagnification);
		acceleration = Mathf.Abs(Mathf.Lerp(settings.minTorque, settings.maxTorque, speedLevel)) / TORQUE_PER_ACCELERATION;
		float spinLevel = (float)vehicle.SpinUpgrades / Constants.VEHICLE_TOP_UPGRADE;
		spinSpeed = Mathf.Lerp(settings.minSpin, settings.maxSpin, spinLevel) * (1 + vehicle.SpinExtraMagnification) * SPIN_RATE;
		// The HUD buttons are seen through the GUI camera.
		guiCamera = GameObject.Find("GUI Camera").GetComponent<Camera>();

		rigidbody2D.gravityScale = settings.gravity;
		rigidbody2D.centerOfMass = settings.centerOfMass;

		CarInfo.MaxSpeed = topSpeed;
		CarInfo.MaxRPM = vehicle.MaxRpm;
		CarInfo.RPM = vehicle.MinRpm;
	}

	void Update()
	{
		GameObject pressed = GameEvents.instance.PressedButton;
		bool canDrive = !motorsDisabled && !GameManager.IsPaused && !GameManager.IsDead;

		// While the clock stands still (the pause, or a tutorial step that waits for its own tap
		// and uses the item itself) the boost and spring buttons take no taps.
		if (canDrive && Time.timeScale > 0 && Input.GetMouseButtonDown(0))
		{
			UseItems();
		}

		bool gas = canDrive && pressed != null && pressed.name == GAS_PEDAL;
		bool brake = canDrive && pressed != null && pressed.name == BRAKE_PEDAL;

		float ground = RalvarexGenerator.GetGroundHeight(transform.position.x) + RIDE_HEIGHT;
		bool onGround = transform.position.y <= ground + 0.01f;
		bool wheelDown = onGround && (!CarInfo.isFrontAir || !CarInfo.isRearAir);

		float maxVelocity = topSpeed / KMH_PER_UNIT;
		// A boost lets the car pass its top speed.
		float limit = isFarting ? maxVelocity * BOOST_SPEED : maxVelocity;
		Vector2 velocity = rigidbody2D.velocity;
		Vector2 right = transform.right;

		if (wheelDown && gas)
		{
			// The motor drives the wheels at the limit: it speeds a slower car up and holds a faster
			// one (once a boost is over) back to it.
			if (velocity.x < limit)
			{
				velocity = velocity + right * (acceleration * Time.deltaTime);
				if (velocity.x > limit)
					velocity.x = limit;
			}
			else
			{
				velocity.x -= acceleration * Time.deltaTime;
				if (velocity.x < limit)
					velocity.x = limit;
			}
		}
		else if (wheelDown && brake)
		{
			// Braking past a standstill drives backwards.
			velocity = velocity + right * (-acceleration * Time.deltaTime);
			if (velocity.x < -maxVelocity * REVERSE_SPEED)
				velocity.x = -maxVelocity * REVERSE_SPEED;
		}
		else if (onGround)
		{
			float friction = ROLLING_FRICTION * Time.deltaTime;
			if (Mathf.Abs(velocity.x) <= friction)
				velocity.x = 0;
			else if (velocity.x > 0)
				velocity.x -= friction;
			else
				velocity.x += friction;
		}

		// The boost pushes on the ground and in the air.
		if (isFarting && velocity.x < limit)
		{
			velocity = velocity + right * (acceleration * Time.deltaTime);
			if (velocity.x > limit)
				velocity.x = limit;
		}

		// The track carries the car: no sinking into it, no falling through it, and it sits level
		// on it. In the air gas lifts the nose (a back flip) and brake drops it (a front flip).
		if (onGround)
		{
			transform.position = new Vector3(transform.position.x, ground, transform.position.z);
			transform.rotation = Quaternion.identity;
			rigidbody2D.angularVelocity = 0;
			if (velocity.y < 0)
				velocity.y = 0;
		}
		else if (gas)
		{
			rigidbody2D.angularVelocity = spinSpeed;
		}
		else if (brake)
		{
			rigidbody2D.angularVelocity = -spinSpeed;
		}
		rigidbody2D.velocity = velocity;

		CarInfo.isBodyAir = !onGround;
		CarInfo.Speed = Mathf.Abs(velocity.x) * KMH_PER_UNIT;
		// The engine revs up while a pedal is held, and follows the speed otherwise.
		float rpm = (gas || brake) ? 1f : CarInfo.Speed / topSpeed;
		CarInfo.RPM = Mathf.Lerp(vehicle.MinRpm, vehicle.MaxRpm, rpm);
	}
	#endregion

	#region public methods
	/// <summary>
	/// A boost: extra push for FartingTime seconds.
	/// </summary>
	public bool IsFarting
	{
		get
		{
			return isFarting;
		}
		set
		{
			isFarting = value;
			if (value)
			{
				// A new boost starts the full time again.
				CancelInvoke("StopFarting");
				Invoke("StopFarting", FartingTime);
			}
		}
	}

	/// <summary>
	/// Disabled motors ignore the pedals; the car rolls out.
	/// </summary>
	public void DisableMotors(bool disable)
	{
		motorsDisabled = disable;
	}

	/// <summary>
	/// The spring: throws the car up.
	/// </summary>
	public void DoJump()
	{
		Vector2 velocity = rigidbody2D.velocity;
		velocity.y = JUMP_SPEED;
		rigidbody2D.velocity = velocity;
	}
	#endregion

	#region private methods
	/// <summary>
	/// A touch that begins on the boost or spring button uses that item.
	/// </summary>
	private void UseItems()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Began)
				continue;
			RaycastHit2D hit = Physics2D.Raycast(guiCamera.ScreenToWorldPoint(touch.position), Vector2.zero);
			if (hit.collider == null)
				continue;
			if (hit.collider.name == BOOST_BUTTON)
			{
				GameEvents.instance.UseBoost();
			}
			else if (hit.collider.name == SPRING_BUTTON)
			{
				GameEvents.instance.UseSpring();
			}
		}
	}

	private void StopFarting()
	{
		isFarting = false;
	}
	#endregion
}
