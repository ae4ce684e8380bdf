/*
 * Counts the checkpoint triggers an AI car leaves and stops the car once it has covered the race.
 * Each exit also asks the player's Positioncheck to recompute positions.
 */
using UnityEngine;

public class ckp_enemy : MonoBehaviour {
	
	public Positioncheck position_holder;
	public enemy_car car_scrt;
	private int total_laps;
	public int totalcheckpost=10;
	public Rigidbody car;
	public int ch_points;

	// Use this for initialization
	void  Start ()
	{
		ch_points=0;
		total_laps=PlayerPrefs.GetInt("total_laps");
		print("total_laps = "+total_laps);
		position_holder = (Positioncheck)GameObject.FindGameObjectWithTag("Player").GetComponent("Positioncheck");
	}
	
	void Update ()
	{
		// Holds the body still until enemy_car allows it to start.
		if(!car_scrt.is_car_start)
		gameObject.rigidbody.velocity=Vector3.zero;
	}
	
	void  OnTriggerExit ( Collider other){
	  
	  
	  if(other.collider.tag=="checkpoint")
	  {
		ch_points++;
		print("checkpoints = "+ch_points);
		position_holder.check_positon();
		
		// With 3 laps and 10 checkpoints, the car stops on its 32nd exit, the first count above
		// 31.
		if(ch_points>(total_laps*totalcheckpost)+1)
		{
			
			car_scrt.is_car_start=false;
			print("stop car = "+gameObject.name);
		
			gameObject.rigidbody.velocity=Vector3.zero;
			gameObject.rigidbody.mass=100;
		}
	  }
	}
	
	
}
