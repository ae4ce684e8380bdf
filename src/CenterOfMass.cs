/*
 * Sets the rigidbody's local centre of mass at start: one unit down and 0.25 along x.
 */
using UnityEngine;

public class CenterOfMass : MonoBehaviour
{
	void Start()
	{
		rigidbody.centerOfMass = new Vector3 (0.25f, -1f, 0.0f) ;
		
	}
}
