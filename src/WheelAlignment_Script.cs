/*
 * Keeps a visible wheel mesh matched to its WheelCollider each frame. A downward ray places the
 * mesh on the ground, or at full suspension length if it hits nothing. The mesh is then turned by
 * the steer angle plus its accumulated spin. A slip prefab is spawned where sideways slip exceeds
 * 50.
 */
using UnityEngine;

[System.Serializable]
public class WheelAlignment_Script : MonoBehaviour 
{
	public WheelCollider CorrespondingCollider;    
	float RotationValue=0.0f;
	
	public GameObject SlipPrefab;
	
	
	public virtual void Update () 
	{
		RaycastHit hit = new RaycastHit();	
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint( CorrespondingCollider.center );
		
		
		if ( Physics.Raycast( ColliderCenterPoint, -CorrespondingCollider.transform.up, out hit,CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius) )
		{
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}
		else
		{
			transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		}
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue,CorrespondingCollider.steerAngle,0) ;
		
		// Multiplying rpm by 6 converts it to degrees per second. For example, 100 rpm over 0.02 s
		// adds 12 degrees.
		RotationValue += CorrespondingCollider.rpm * (360/60) * Time.deltaTime; 
		
		//Slip Effect
		WheelHit CorrespondingGroundHit = new WheelHit();
		CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
		if(Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) >50f)
		{
			if(SlipPrefab)
			GameObject.Instantiate(SlipPrefab,CorrespondingGroundHit.point,Quaternion.identity);
		}
	}
	

}
