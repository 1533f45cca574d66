/*
 * Writes this car's tuning into the inherited BaseCarSettings fields as minimum and maximum pairs,
 * four-wheel drive.
 */
using UnityEngine;

public class ScifiSettings : BaseCarSettings
{
	public ScifiSettings()
	{
        maxTorque = -5400f;
        minTorque = -4900f;
        maxSpeed = 112.2f;
        minSpeed = 93f;
        maxSpin = 130f;
        minSpin = 70f;
        maxSuspensionFrequency = 3.3f;
        minSuspensionFrequency = 2.1f;
        maxSuspensionDamp = 0.825f;
        minSuspensionDamp = 0.25f;
        maxGrip = 0.40f;
        minGrip = 0.18f;
        maxStabilizer = -48f;
        minStabilizer = -16f;
        maxBodyGrip = 1.5f;
        minBodyGrip = 0.6f;
        bodyBounciness = 0.5f;
        // The centre of mass sits at height 0 with a 0.05 x offset. The torque bounds of -5400 and
        // -4900 are close, and body bounciness is 0.5.
        centerOfMass = new Vector2(0.05f, 0);
        carType = Enums.CarType.FourWheelDrive;
        gravity = 3.2f;
        maxDownforce = 33f;
        minDownforce = 10f;
    }

}
