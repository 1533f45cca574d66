/*
 * Gives this car's tuning to the inherited BaseCarSettings fields as minimum and maximum pairs.
 */
using UnityEngine;

public class F1Settings : BaseCarSettings
{
	public F1Settings()
    {
        maxTorque = -9000f;
        minTorque = -4000f;
        // At 143, maxSpeed is the highest among these settings. The grip, stabilizer and spin
        // bounds match the Dolan settings exactly.
        maxSpeed = 143f;
        minSpeed = 60f;
        maxSpin = 140f;
        minSpin = 60f;
        maxSuspensionFrequency = 5.5f;
        minSuspensionFrequency = 3.5f;
        maxSuspensionDamp = 0.825f;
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
        gravity = 5;
        maxDownforce = 72.6f;
        minDownforce = 20;
    }
}
