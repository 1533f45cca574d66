/*
 * Puts this car's tuning into the inherited BaseCarSettings fields as minimum and maximum pairs.
 */
using UnityEngine;

public class GhettoSettings : BaseCarSettings
{
    public GhettoSettings()
    {
        maxTorque = -8100f;
        minTorque = -5200f;
        maxSpeed = 132f;
        minSpeed = 60f;
        maxSpin = 85f;
        minSpin = 48f;
        maxSuspensionFrequency = 3.85f;
        minSuspensionFrequency = 2.9f;
        maxSuspensionDamp = 0.55f;
        minSuspensionDamp = 0.1f;
        maxGrip = 0.32f;
        minGrip = 0.1f;
        maxStabilizer = -18f;
        minStabilizer = -16f;
        maxBodyGrip = 0.9f;
        minBodyGrip = 0.4f;
        // Body bounciness is zero and the centre of mass lies only 0.25 below centre. Spin is
        // bounded 48 to 85 and suspension frequency 2.9 to 3.85.
        bodyBounciness = 0;
        centerOfMass = new Vector2(0f, -0.25f);
        carType = Enums.CarType.FourWheelDrive;
        gravity = 4;
        maxDownforce = 44;
        minDownforce = 15;
    }
}
