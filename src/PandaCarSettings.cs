/*
 * Fills the inherited BaseCarSettings fields with this car's tuning as minimum and maximum pairs,
 * four-wheel drive.
 */
using UnityEngine;

public class PandaCarSettings : BaseCarSettings
{
	public PandaCarSettings()
	{
        maxTorque = -6500f;
        minTorque = -4000f;
        maxSpeed = 123.2f;
        // A minSpeed of 96 sits close to the maxSpeed of 123.2, so the speed range is narrow.
        // Gravity is 3.2, with downforce from 10 to 38.5.
        minSpeed = 96f;
        maxSpin = 140f;
        minSpin = 60f;
        maxSuspensionFrequency = 5.5f;
        minSuspensionFrequency = 3.5f;
        maxSuspensionDamp = 0.825f;
        minSuspensionDamp = 0.35f;
        maxGrip = 0.45f;
        minGrip = 0.05f;
        maxStabilizer = -60f;
        minStabilizer = -48f;
        maxBodyGrip = 0.5f;
        minBodyGrip = 0.25f;
        bodyBounciness = 0.15f;
        centerOfMass = new Vector2(0, -0.85f);
        carType = Enums.CarType.FourWheelDrive;
        gravity = 3.2f;
        maxDownforce = 38.5f;
        minDownforce = 10f;
    }

}
