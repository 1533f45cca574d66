using UnityEngine;

/// <summary>
/// The episode map's slider (UIManagerMenu.MapSlider); the menu scripts use it only as a reference.
/// </summary>
public class MapSlider : MonoBehaviour
{
}
