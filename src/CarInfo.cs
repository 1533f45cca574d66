/*
 * Shares the player car's air, wheelie, braking, RPM and speed state as static fields. Tire writes
 * the per-wheel air and wheelie flags, and Update derives isAir and airTime from the three air
 * flags.
 */
using UnityEngine;

public class CarInfo : MonoBehaviour
{
	public static bool isRearAir;
	public static bool isFrontAir;

	public static bool isWheeling;
	public static bool isRearWheeling;

	public static bool isBodyAir;

	public static bool isAir;

	public static bool isScreeching;
	
	public static bool isBraking;

	public static float RPM;
	public static float MaxRPM;

	public static float Speed;
	public static float MaxSpeed;

	public static float airTime;

	public static float gravityScale;

	void Update()
	{
		if(isRearAir && isFrontAir && isBodyAir)
		{
			isAir = true;
			airTime += Time.deltaTime;
		}
		else
		{
			isAir = false;
			airTime = 0;
		}
	}

	/// <summary>
	/// Called when the object is disabled.
	/// Resets the shared car state.
	/// </summary>
	void OnDisable()
	{
		Reset();
	}

	/// <summary>
	/// Zeroes every flag and reading except isBraking and gravityScale. OnDisable calls it so that
	/// a disabled car leaves no stale shared state.
	/// </summary>
	public static void Reset()
	{
		isRearAir = false;
		isFrontAir = false;
		isWheeling = false;
		isRearWheeling = false;
		isBodyAir = false;
		isAir = false;
		isScreeching = false;
		RPM = 0;
		MaxRPM = 0;
		Speed = 0;
		MaxSpeed = 0;
		airTime = 0;
	}
}
