using UnityEngine;

/// <summary>
/// The boss car of a boss battle; the radar follows its position.
/// </summary>
public class AiCar : MonoBehaviour
{
}
