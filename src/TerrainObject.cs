using UnityEngine;

/// <summary>
/// Base of the objects placed on terrain blocks (boards, tutorial triggers).
/// </summary>
public class TerrainObject : MonoBehaviour
{
}
