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
	
		
		// Race progress is static, so each new race must reset it here.
		ch_checkpoints = 0;
		currentLap = 0;
		currentCheckpoint = 0;
		
		float c;
		Color tempColor;
		foreach (Transform child in checkPointArray) 
		{
			c = 0.2f;
			tempColor = child.renderer.material.color;
			tempColor.a = c;
			
			 child.renderer.material.color =tempColor;
			
		}
	
		// All checkpoints are faded to alpha 0.2, then only the first is raised to 0.8 to mark the
		// next target.
		c = 0.8f;
		tempColor = checkPointArray[0].renderer.material.color;
		tempColor.a = c;
			
		checkPointArray[0].renderer.material.color =tempColor;
	
	
	   	
       startPos = transform.position;
	}
	
	public virtual void Update() 
	{
	
	
	}
	

}
