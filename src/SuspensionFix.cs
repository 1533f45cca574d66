/*
 * Each LateUpdate, realigns this wheel joint's suspension angle to follow the connected body's
 * rotation.
 */
using UnityEngine;

public class SuspensionFix : MonoBehaviour {
    void LateUpdate() {
        WheelJoint2D joint = GetComponent<WheelJoint2D>();
        JointSuspension2D suspension = joint.suspension;

        Vector2 localJointAxis = transform.InverseTransformDirection(joint.connectedBody.transform.right);
        float angle = Mathf.Atan2(localJointAxis.y, localJointAxis.x) * Mathf.Rad2Deg;
        // The connected body's x axis, seen in local space, plus 90 degrees.
        suspension.angle = angle + 90f;

        // JointSuspension2D is a struct, so the edited copy must be assigned back.
        joint.suspension = suspension;
    }
}
