/*
 * Resets the static lap and checkpoint counters when the race starts. It fades every checkpoint
 * marker, highlights the first one and stores the start position.
 */
using UnityEngine;

	[System.Serializable]
public class CarCheckpoint : MonoBehaviour 
{

	public Transform[] checkPointArray;

	static public int currentCheckpoint;    
	static public int currentLap;

	static public Vector3 startPos; 
	
	public string wrongdirection = "Wrong Direction";
	

	
	static public int ch_checkpoints = 0;

	
	public virtual void Start() 
	{
	
		
		ch_checkpoints = 0;
		currentLap = 0;
		currentCheckpoint = 0;
		
		Color tempColor;
		foreach (Transform child in checkPointArray) 
		{
			tempColor = child.renderer.material.color;
			tempColor.a = 0.2f;
			
			 child.renderer.material.color =tempColor;
			
		}
	
		// This runs after the loop, so the first checkpoint ends at alpha 0.8 while the others
		// stay at 0.2.
		tempColor = checkPointArray[0].renderer.material.color;
		tempColor.a = 0.8f;
			
		checkPointArray[0].renderer.material.color =tempColor;
	
	
	   	
       startPos = transform.position;
	}
	
	public virtual void Update() 
	{
	
	
	}
	

}
