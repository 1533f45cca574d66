/*
 * Supplies this vehicle's tuning through the inherited BaseCarSettings fields, with each tuned
 * value given as a minimum and maximum pair.
 */
using UnityEngine;

public class DiggerSettings : BaseCarSettings
{
	public DiggerSettings()
	{
        maxTorque = -8000f;
        minTorque = -4400f;
        maxSpeed = 132f;
        minSpeed = 75f;
        maxSpin = 145f;
        minSpin = 30f;
        maxSuspensionFrequency = 5.5f;
        minSuspensionFrequency = 4f;
        maxSuspensionDamp = 0.825f;
        minSuspensionDamp = 0.2f;
        maxGrip = 0.88f;
        minGrip = 0.35f;
        maxStabilizer = -20f;
        minStabilizer = -16f;
        maxBodyGrip = 2f;
        minBodyGrip = 0.4f;
        bodyBounciness = 0.05f;
        // The centre of mass sits 2 units below centre, compared with the -0.85 that several other
        // settings use. Downforce spans 40 to 80.
        centerOfMass = new Vector2(0, -2f);
        carType = Enums.CarType.FourWheelDrive;
        gravity = 5f;
        maxDownforce = 80f;
        minDownforce = 40f;
    }

}
