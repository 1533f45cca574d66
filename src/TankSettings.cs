/*
 * Stores this vehicle's tuning in the inherited BaseCarSettings fields as minimum and maximum
 * pairs.
 */
using UnityEngine;

public class TankSettings : BaseCarSettings
{
	public TankSettings()
	{
        maxTorque = -7600f;
        minTorque = -5400f;
        maxSpeed = 115.5f;
        minSpeed = 75f;
        maxSpin = 75f;
        minSpin = 30f;
        maxSuspensionFrequency = 5.5f;
        minSuspensionFrequency = 2.4f;
        maxSuspensionDamp = 0.44f;
        minSuspensionDamp = 0.2f;
        maxGrip = 0.88f;
        minGrip = 0.35f;
        maxStabilizer = -18f;
        minStabilizer = -16f;
        maxBodyGrip = 2f;
        minBodyGrip = 0.4f;
        bodyBounciness = 0.05f;
        centerOfMass = new Vector2(0, -1.2f);
        // This is the only SixWheelDrive type among these settings. Spin is held to 30 to 75, and
        // downforce runs from 35 to 82.5.
        carType = Enums.CarType.SixWheelDrive;
        gravity = 5f;
        maxDownforce = 82.5f;
        minDownforce = 35f;
    }

}
