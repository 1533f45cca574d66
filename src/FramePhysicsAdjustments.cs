using UnityEngine;

/// <summary>
/// Moves the rigidbody's center of mass to a marker; in debugging mode it also does this every
/// frame so changes in the editor show at once.
/// </summary>
public class FramePhysicsAdjustments : MonoBehaviour {

	public bool enableCenterOfMass;
	public AiCarController carController;
	public Transform centerOfMass;

	// Use this for initialization
	void Start () {
		if(enableCenterOfMass)
			rigidbody2D.centerOfMass = centerOfMass.localPosition;
		// FindObjectOfType returns null when no AiCarController exists.
		AiCarController controller = FindObjectOfType<AiCarController>();
		if(controller != null && controller.debugging)
			carController = controller;
		Debug.Log(rigidbody2D.centerOfMass);
	}
	
	// Update is called once per frame
	void Update () {
		if(carController != null && carController.debugging)
			rigidbody2D.centerOfMass = centerOfMass.localPosition;
	}
}
