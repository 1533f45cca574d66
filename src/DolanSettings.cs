/*
 * Sets this car's BaseCarSettings values as minimum and maximum pairs on a four-wheel-drive
 * layout.
 */
using UnityEngine;

public class DolanSettings : BaseCarSettings
{
	public DolanSettings()
	{
        maxTorque = -10000f;
        minTorque = -4000f;
        maxSpeed = 120f;
        minSpeed = 60f;
        maxSpin = 140f;
        minSpin = 60f;
        maxSuspensionFrequency = 5f;
        minSuspensionFrequency = 3.5f;
        maxSuspensionDamp = 0.75f;
        minSuspensionDamp = 0.35f;
        maxGrip = 0.45f;
        minGrip = 0.05f;
        maxStabilizer = -64f;
        minStabilizer = -48f;
        maxBodyGrip = 0.5f;
        minBodyGrip = 0.25f;
        bodyBounciness = 0.15f;
        centerOfMass = new Vector2(0, -0.85f);
        carType = Enums.CarType.FourWheelDrive;
        // Both downforce bounds are 20, so the range is flat. Gravity is not assigned here, so it
        // keeps the base class value.
        minDownforce = 20;
        maxDownforce = 20;
    }

}
