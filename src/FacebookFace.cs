using UnityEngine;

/// <summary>
/// A friend's face on the radar; no face is shown in this build.
/// </summary>
public class FacebookFace : MonoBehaviour
{
}
