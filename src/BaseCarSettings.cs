using UnityEngine;

/// <summary>
/// Tuning ranges of a vehicle: each upgrade level interpolates a handling property from its min
/// to its max. The vehicle settings classes fill these in their constructors.
/// </summary>
public class BaseCarSettings
{
    public float maxTorque;
    public float minTorque;
    public float maxSpeed;
    public float minSpeed;
    public float maxSpin;
    public float minSpin;
    public float maxSuspensionFrequency;
    public float minSuspensionFrequency;
    public float maxSuspensionDamp;
    public float minSuspensionDamp;
    public float maxGrip;
    public float minGrip;
    public float maxStabilizer;
    public float minStabilizer;
    public float maxBodyGrip;
    public float minBodyGrip;
    public float bodyBounciness;
    /// <summary>
    /// Base value for settings that leave gravity unset (DolanSettings); 4 is what most vehicles
    /// use.
    /// </summary>
    public float gravity = 4f;
    public float maxDownforce;
    public float minDownforce;
    public Vector2 centerOfMass;
    public Enums.CarType carType;
}
