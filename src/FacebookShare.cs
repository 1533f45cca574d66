using UnityEngine;

/// <summary>
/// Marks the root of a share window, so a cancel button inside it can find the window to close.
/// </summary>
public class FacebookShare : MonoBehaviour
{
}
