/*
 * Counters body roll by comparing how far the left and right suspensions are stretched, then
 * pushing one side of the body up and the other down at the wheel positions.
 */
using UnityEngine;
[AddComponentMenu("Vehicle/AntiRollBar")]
[System.Serializable]public class AntiRollBar : MonoBehaviour {
    public WheelCollider WheelL;
    public WheelCollider WheelR;
    public float AntiRoll= 5000.0f;
    public virtual void FixedUpdate () {
        WheelHit hit = new WheelHit() ;
        // A travel of 1 means fully extended, and an airborne wheel keeps it.
        var travelL = 1.0f;
        var travelR = 1.0f;
 
var groundedL = WheelL.GetGroundHit(out hit);
// Travel is 0 when the contact point lies one radius below the wheel and 1 at full suspension
// distance.
if (groundedL)
	travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
  
var groundedR = WheelR.GetGroundHit(out hit);
if (groundedR)
	travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
  
// Example: left 0.2 and right 0.6 with AntiRoll 5000 give -2000, pushing the more compressed left
// side up and the right side down by 2000; only grounded wheels get force.
var antiRollForce = (travelL - travelR) * AntiRoll;
 
if (groundedL)
	GetComponent<Rigidbody>().AddForceAtPosition(WheelL.transform.up * -antiRollForce,
		WheelL.transform.position);
if (groundedR)
	GetComponent<Rigidbody>().AddForceAtPosition(WheelR.transform.up * antiRollForce,
		WheelR.transform.position);
	}
}
