/*
 * Sits on each checkpoint trigger and tracks the player's progress through the CarCheckpoint array
 * on the Player object. A crossing counts only when this gate is the one the shared static
 * currentCheckpoint points to, so out-of-order gates are ignored. Each counted crossing updates
 * Positioncheck, highlights the next gate and refreshes the lap label. The race ends when
 * total_laps laps are done.
 */
using UnityEngine;

public class checkpoints : MonoBehaviour {
	public static Transform playerTransform;
	public GUIText Lab;
	private	Positioncheck position_holder;
	private int total_laps;
	public GameObject window_gameovar;
	// Use this for initialization
	void  Start ()
	{
		position_holder = (Positioncheck)GameObject.FindGameObjectWithTag("Player").GetComponent("Positioncheck");
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		total_laps=PlayerPrefs.GetInt("total_laps");	
		Lab.text="" +0+ "/"+ total_laps;
	}
	
	void  OnTriggerEnter ( Collider other   ){
		if(other.CompareTag (  "Player"  )   == false)
		return ;
		if(transform==((CarCheckpoint)playerTransform.GetComponent(typeof(CarCheckpoint))).checkPointArray[CarCheckpoint.currentCheckpoint].transform){
		if(	CarCheckpoint.currentCheckpoint+1<(((CarCheckpoint)playerTransform.GetComponent(typeof(CarCheckpoint))).checkPointArray.Length)){
		// Passing index 0 starts a lap, and the label shows currentLap-1 as laps done. The last
		// index wraps back to 0, so with total_laps 3 the finish fires on the crossing that makes
		// currentLap 4.
		if(	CarCheckpoint.currentCheckpoint==0)
		CarCheckpoint.currentLap++;
		CarCheckpoint.currentCheckpoint++;
		CarCheckpoint.ch_checkpoints++;
		position_holder.check_positon();
		}
		else{
		CarCheckpoint.currentCheckpoint=0;
		CarCheckpoint.ch_checkpoints++;
		position_holder.check_positon();
		}		
		visualAid();	
		Lab.text="" +(CarCheckpoint.currentLap-1)+"/"+total_laps;		
		if(CarCheckpoint.currentLap-1>=total_laps)
		{
			GameObject.FindGameObjectWithTag("Player").SendMessage("setscore");
			window_gameovar.active=true;
			PlayerCa.is_gameover=true;
		}
		}
	}
	void  visualAid (  ){


		foreach ( Transform t  in  ((CarCheckpoint)playerTransform.GetComponent(typeof(CarCheckpoint))).checkPointArray ) { 

		// Every gate fades to alpha 0.2, then the gate now expected is raised to 0.8.
		Color c=t.renderer.material.color;
		c.a=0.2f;
		t.renderer.material.color=c;
		}
		
		Color cc=((CarCheckpoint)playerTransform.GetComponent(typeof(CarCheckpoint))).checkPointArray[CarCheckpoint.currentCheckpoint].renderer.material.color;
		cc.a=0.8f;
		((CarCheckpoint)playerTransform.GetComponent(typeof(CarCheckpoint))).checkPointArray[CarCheckpoint.currentCheckpoint].renderer.material.color=cc;
	}
}
