/*
 * Declares a boss point kind of terrain block with no members of its own.
 */
using UnityEngine;

public class BosspointBlock : TerrainBlock {
	
}
