/*
 * Fills the inherited BaseCarSettings fields with this car's tuning, given as minimum and maximum
 * pairs on a four-wheel-drive layout.
 */
using UnityEngine;

public class BatManCarSettings : BaseCarSettings
{
	public BatManCarSettings()
	{
        // Torque values are negative, so maxTorque has the larger magnitude: -6600 against -5500.
        // The stabilizer bounds follow the same sign pattern.
        maxTorque = -6600f;
        minTorque = -5500f;
        maxSpeed = 115.5f;
        minSpeed = 60f;
        maxSpin = 140f;
        minSpin = 60f;
        maxSuspensionFrequency = 5.5f;
        minSuspensionFrequency = 3.5f;
        maxSuspensionDamp = 0.605f;
        minSuspensionDamp = 0.35f;
        maxGrip = 0.55f;
        minGrip = 0.15f;
        maxStabilizer = -24f;
        minStabilizer = -10f;
        maxBodyGrip = 0.5f;
        minBodyGrip = 0.25f;
        bodyBounciness = 0.15f;
        centerOfMass = new Vector2(0, -0.85f);
        carType = Enums.CarType.FourWheelDrive;
        gravity = 4f;
        maxDownforce = 55f;
        minDownforce = 15f;
    }
}
