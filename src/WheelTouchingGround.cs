using UnityEngine;

/// <summary>
/// Ground check for an AI car wheel; object names containing "F" drive the front flag, all others
/// the rear.
/// </summary>
public class WheelTouchingGround : MonoBehaviour
{
	
	public AiCarController carController;
	
	private float wheelSize;
	public bool isTouching;
	
	void Start()
	{
		wheelSize = GetComponent<CircleCollider2D>().radius;
		
	}
	
	// Update is called once per frame
	void Update()
	{
		isTouching = IsGrounded();
		if(gameObject.name.Contains("F"))
			carController.fWheelDown = isTouching;
		else
			carController.rWheelDown = isTouching;
	}
	
	bool IsGrounded()
	{
		if(!isTouching)
			Debug.DrawRay(transform.position, -carController.frame.transform.up, Color.red);
		else
			Debug.DrawRay(transform.position, -carController.frame.transform.up, Color.green);
		// Casts along the frame's down axis just past the wheel radius, 0.2 units beyond.
		RaycastHit2D[] hits = Physics2D.RaycastAll(transform.position, -carController.frame.transform.up, (wheelSize + 0.2f));
		// The first hit is taken to be the wheel itself, so more than one hit is required before
		// scanning from index 1 for a terrain-named object.
		if (hits.Length > 1) {
			for (int i = 1; i < hits.Length; i++) {
				//hits[0] is itself
				if (hits [i].transform.name.Contains ("Terrain")) {
					return true;
				}
			}
		}
		else
		{
			// Fallback probes: straight down 1.5 units, then 1 unit right and left, stopping at
			// the first terrain hit.
			bool isTouiching = false;
			isTouiching = DoRayCastCheck(-Vector3.up, ref isTouiching, 1.5f);
			
			if(isTouiching)
				return true;
			
			isTouiching = DoRayCastCheck(Vector3.right, ref isTouiching, 1);
			
			if(isTouiching)
				return true;
			
			isTouiching = DoRayCastCheck(-Vector3.right, ref isTouiching, 1);
			
			if(isTouiching)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// The ref flag only chooses the debug ray color; the result is returned, not written back.
	/// </summary>
	bool DoRayCastCheck(Vector3 direction, ref bool thingToCheck, float distance)
	{
		if(!thingToCheck)
			Debug.DrawRay(transform.position, direction, Color.red);
		else
			Debug.DrawRay(transform.position, direction, Color.green);
		RaycastHit2D[] hits = Physics2D.RaycastAll(transform.position, direction, distance);
		if (hits.Length > 1) {
			for (int i = 1; i < hits.Length; i++) {
				//hits[0] is itself
				if (hits [i].transform.name.Contains ("Terrain")) {						
					return true;
				}
			}
		}
		return false;
	}
}
