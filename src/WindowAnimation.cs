/*
 * Slides a window in when it is enabled. It jumps distance units toward StartPoint, eases past its
 * rest position by OffLap, then eases back to rest. Update does the easing in two phases with
 * separate SmoothDamp velocities. A coroutine ends all movement one second after enabling,
 * wherever the window is.
 */
using UnityEngine;
using System.Collections;

public class WindowAnimation : MonoBehaviour {

	public Enums.Direction StartPoint;	
	[Range(0, 1)] public float Slow = 0.125f;	
	[Range(0.5f, 2f)] public float OffLap = 1;

	private float distance = 15;
	private bool throwBack;
	private bool isAnimating;
	private Transform myTransform;
	private Vector3 startPosition;
	private Vector3 tempPosition;
	private Vector3 velocity;
	private Vector3 velocity2;

	private void OnEnable () 
	{
		isAnimating = true;
		throwBack = false;
		myTransform = transform;
		
		// The rest position is captured on the first enable; a window resting exactly at zero is
		// recaptured each time.
		if (startPosition == Vector3.zero)
		{
			startPosition = new Vector3(myTransform.localPosition.x, myTransform.localPosition.y, myTransform.localPosition.z);
		}
		
		switch (StartPoint) {
		case Enums.Direction.Left:
			myTransform.Translate(Vector3.right * (-distance));
			// Overshoot target on the far side: from the left, a rest x of 0 and OffLap of 1 aim
			// at x 1.
			tempPosition = new Vector3(startPosition.x + OffLap, startPosition.y, startPosition.z);
			break;

		case Enums.Direction.Right:
			myTransform.Translate(Vector3.right * distance);
			tempPosition = new Vector3(startPosition.x - OffLap, startPosition.y, startPosition.z);
			break;

		case Enums.Direction.Up:
			myTransform.Translate(Vector3.up * distance);
			tempPosition = new Vector3(startPosition.x, startPosition.y - OffLap, startPosition.z);
			break;

		case Enums.Direction.Down:
			myTransform.Translate(Vector3.up * (-distance));
			tempPosition = new Vector3(startPosition.x, startPosition.y + OffLap, startPosition.z);
			break;

		// Any other direction moves the window up but keeps the previous overshoot target.
		default:
			myTransform.Translate(Vector3.up * distance);
			break;
		}
		StartCoroutine(StopAnimating());
	}

	private void Update ()
	{
		if (isAnimating)
		{
			if (!throwBack)
			{
				myTransform.localPosition = Vector3.SmoothDamp(myTransform.localPosition, tempPosition, ref velocity, Slow);

				// Within 0.1 of the overshoot point the second phase starts, and it never switches
				// back.
				if (Vector3.Distance(myTransform.localPosition, tempPosition) < 0.1f)
				{
					throwBack = true;
				}
			}
			else
			{			
				myTransform.localPosition = Vector3.SmoothDamp(myTransform.localPosition, startPosition, ref velocity2, Slow);
			}
		}
	}

	private IEnumerator StopAnimating()
	{
		yield return new WaitForSeconds(1f);
		isAnimating = false;
	}
}
