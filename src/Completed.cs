/*
 * An Objective subclass that adds no members of its own.
 */
using UnityEngine;

public class Completed : Objective {
	
}
