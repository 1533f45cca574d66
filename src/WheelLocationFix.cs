/*
 * Locks the wheel's local x and z while letting y move. Start records x, and 1.5 seconds later
 * CollectWheelPosition records it again and enables the lock.
 */
using UnityEngine;

public class WheelLocationFix : MonoBehaviour {

	public float xPosition;

	private bool positionCollected;
	public Vector3 wheelPosition;

	void Start ()
	{
		xPosition = transform.localPosition.x;
		Invoke("CollectWheelPosition", 1.5f);
	}
	
	public void CollectWheelPosition()
	{
		xPosition = transform.localPosition.x;
		positionCollected = true;
		Debug.Log("Collected");
	}

	void LateUpdate ()
	{
		if (positionCollected)
		{
			// The y value is read back each frame so vertical travel is kept, while z is pinned at
			// -0.33.
			wheelPosition = new Vector3(xPosition, 
			                            transform.localPosition.y,
			                            -0.33f);
			transform.localPosition = wheelPosition;
		}
	}

}
