/*
 * Declares a board kind of terrain object with no members of its own.
 */
using UnityEngine;

public class Board : TerrainObject {
	
}
