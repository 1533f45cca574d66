using UnityEngine;

/// <summary>
/// A piece of the track, laid by RalvarexGenerator; its vertices are handed out in slices.
/// </summary>
public class TerrainBlock : MonoBehaviour
{
	/// <summary>
	/// Width of the block in vertex steps.
	/// </summary>
	public int Width;
	/// <summary>
	/// Steps not yet handed out.
	/// </summary>
	public int CountLeft;
	/// <summary>
	/// Steps handed out so far.
	/// </summary>
	public int CurrentCount;
}
