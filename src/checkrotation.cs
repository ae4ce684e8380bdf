using UnityEngine;

public class checkrotation : MonoBehaviour {

	// Use this for initialization
	public Transform Reference,Target;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Positive z means Target is in front of Reference along its forward axis.
		var relativePoint = Reference.InverseTransformPoint(Target.position);
		if(relativePoint.z>0)
		print("front   =  "+relativePoint.z);
	}
}
