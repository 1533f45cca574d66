/*
 * Stores a vector's x, y and z as plain fields, converting to and from Unity's Vector3.
 */
using UnityEngine;

public struct BellariaVector3 {
	public float x;
	public float y;
	public float z;
	
	public BellariaVector3(Vector3 vector) {
		x = vector.x;
		y = vector.y;
		z = vector.z;
	}
	
	public Vector3 Vector3 {
		get {
			return new Vector3(x, y, z);
		}
		set {
			x = value.x;
			y = value.y;
			z = value.z;
		}
	}
}
