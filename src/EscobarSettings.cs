/*
 * Assigns this car's BaseCarSettings tuning as paired minimum and maximum values, with four-wheel
 * drive.
 */
using UnityEngine;

public class EscobarSettings : BaseCarSettings
{
	public EscobarSettings()
	{
        maxTorque = -7300f;
        minTorque = -5000f;
        maxSpeed = 105f;
        minSpeed = 65f;
        maxSpin = 110f;
        minSpin = 60f;
        maxSuspensionFrequency = 5.5f;
        minSuspensionFrequency = 3.9f;
        maxSuspensionDamp = 0.66f;
        minSuspensionDamp = 0.1f;
        maxGrip = 0.4f;
        minGrip = 0.18f;
        maxStabilizer = -8f;
        minStabilizer = -4f;
        maxBodyGrip = 1.5f;
        minBodyGrip = 0.25f;
        bodyBounciness = 0.3f;
        // The centre of mass is shifted 1 unit along x as well as 0.85 units down. Downforce runs
        // from 20 to 44 and gravity is 4.
        centerOfMass  = new Vector2(1, -0.85f);
        carType = Enums.CarType.FourWheelDrive;
        gravity = 4f;
        maxDownforce = 44f;
        minDownforce = 20f;
    }

}
