/*
 * Declares a checkpoint kind of terrain block with no members of its own.
 */
using UnityEngine;

public class CheckpointBlock : TerrainBlock {
	
}
