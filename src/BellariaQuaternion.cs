/*
 * Holds a quaternion's four components as plain public fields, converting to and from Unity's
 * Quaternion through the constructor and property.
 */
using UnityEngine;

public struct BellariaQuaternion {
	public float x;
	public float y;
	public float z;
	public float w;
	
	public BellariaQuaternion(Quaternion quaternion) {
		x = quaternion.x;
		y = quaternion.y;
		z = quaternion.z;
		w = quaternion.w;
	}
	
	public Quaternion Quaternion {
		get {
			return new Quaternion(x, y, z, w);
		}
		set {
			x = value.x;
			y = value.y;
			z = value.z;
			w = value.w;
		}
	}
}
