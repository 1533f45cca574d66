/*
 * Loads this car's tuning into the inherited BaseCarSettings fields as paired lower and upper
 * bounds.
 */
using UnityEngine;

public class HillbillySettings : BaseCarSettings
{
    public HillbillySettings()
    {
        maxTorque = -7500f;
        minTorque = -4100f;
        maxSpeed = 115f;
        minSpeed = 62f;
        maxSpin = 145f;
        minSpin = 65f;
        maxSuspensionFrequency = 5.5f;
        minSuspensionFrequency = 3.5f;
        maxSuspensionDamp = 0.825f;
        minSuspensionDamp = 0.35f;
        // Grip runs from 0.05 to 0.37 and spin from 65 to 145. The stabilizer bounds of -64 and
        // -48 are negative, like the torque.
        maxGrip = 0.37f;
        minGrip = 0.05f;
        maxStabilizer = -64f;
        minStabilizer = -48f;
        maxBodyGrip = 0.5f;
        minBodyGrip = 0.25f;
        bodyBounciness = 0.15f;
        centerOfMass = new Vector2(0, -0.85f);
        carType = Enums.CarType.FourWheelDrive;
        gravity = 4;
        maxDownforce = 55;
        minDownforce = 18;
    }

}
