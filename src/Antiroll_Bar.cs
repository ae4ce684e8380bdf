/*
 * Each physics step, finds each wheel's suspension extension from 0 to 1, counting an airborne
 * wheel as 1. It then pushes the two grounded wheels in opposite directions in proportion to the
 * difference, which resists roll.
 */
using UnityEngine;

public class Antiroll_Bar : MonoBehaviour
{
	public WheelCollider WheelL;
	public WheelCollider WheelR;
	public float AntiRoll = 5000.0f;

	void Update()
	{
	
	}

	void FixedUpdate()
	{
		WheelHit hit;
		float travelL = 1.0f;
		float travelR = 1.0f;

		bool groundedL= WheelL.GetGroundHit (out hit);
		if (groundedL) {
			travelL = (-WheelL.transform.InverseTransformPoint (hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		}

		bool groundedR= WheelR.GetGroundHit (out hit);
		if (groundedR) {
			travelR = (-WheelR.transform.InverseTransformPoint (hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		}

		// For example, travels of 0.6 and 0.4 give 1000, which pushes the left wheel down and the
		// right wheel up.
		float antiRollForce = (travelL - travelR) * AntiRoll;
		if (groundedL)
			rigidbody.AddForceAtPosition (WheelL.transform.up * -antiRollForce,WheelL.transform.position); 
		if (groundedR)
			rigidbody.AddForceAtPosition (WheelR.transform.up * antiRollForce,WheelR.transform.position); 
	
	}
}
