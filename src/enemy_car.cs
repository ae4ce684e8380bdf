/*
 * Drives an AI car. A Start coroutine holds it back for start_no plus 4 seconds. After that, while
 * startsetting.is_game_start is also true, Update applies front-wheel torque scaled by value1,
 * speed-based drag and engine pitch. ShiftGears keeps the engine rpm between MinEngineRPM and
 * MaxEngineRPM using the left front wheel's rpm.
 */
using UnityEngine;
using System.Collections;

public class enemy_car : MonoBehaviour {
  
  public 	WheelCollider FrontLeftWheel ;
  public 	WheelCollider FrontRightWheel ;
  public 	float[] GearRatio ;
  public 	int CurrentGear ;

  public 	float EngineTorque =600.0F;
  public 	float MaxEngineRPM =3000.0F;
  public 	float MinEngineRPM =1000.0F;
  private float EngineRPM =0.0F;
  public 	Vector3 dir = Vector3.zero;
	private 	int AccelerateVal=60;
 
  public float value1;
  
 public  int start_no;
  public bool is_car_start;
  
	// Use this for initialization
	IEnumerator  Start (){
	PlayerPrefs.SetInt("is_car_start",0);
	
	Vector3 centerOfMass=rigidbody.centerOfMass;
	centerOfMass.y=-1f;
	rigidbody.centerOfMass=centerOfMass;
	
	int waited=0;
	// The loop runs for waited 0 through start_no+3, so start_no 2 waits 6 seconds.
	while(waited<=start_no+3)
	{
		yield return new WaitForSeconds(1);	
		waited++;
	}
	is_car_start=true;
	PlayerPrefs.SetInt("is_car_start",1);
	}

	// Update is called once per frame
	void  Update (){
	
		if(startsetting.is_game_start && is_car_start)
		{
    	// Torque is divided by the gear ratio: 600 over a ratio of 3, with value1 at 1, gives 200
    	// per wheel.
    	FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) *value1 ;
      	FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) *value1 ;
		// Drag grows with speed: 50 m/s gives 0.2.
		rigidbody.drag = rigidbody.velocity.magnitude / 250 ;
    	EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear] ;
      
    	ShiftGears();
    	audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f ;
    	if (audio.pitch > 2.0f){
     		audio.pitch = 2.0f ;
    	}
	}
						
    	
	}
	
	void  ShiftGears (){
	int AppropriateGear=0;
  // Shifting up picks the lowest gear index whose ratio keeps wheel rpm times ratio under the
  // maximum. Ratios 4, 3, 2 with wheel rpm 900 and a maximum of 3000 give index 1 (2700). If no
  // ratio fits, the gear stays the same.
  if ( EngineRPM >= MaxEngineRPM ){
     AppropriateGear = CurrentGear ;
    for ( int i=0; i < GearRatio.Length; i++ ){
      if ( FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM ){
         AppropriateGear = i ;
        break ;
      }
    }
    
 		CurrentGear = AppropriateGear ;
  
  }
  // Shifting down scans from the highest index for the first ratio that lifts rpm above the
  // minimum.
  if ( EngineRPM <= MinEngineRPM ){
     AppropriateGear = CurrentGear ;
    for ( int j=GearRatio.Length-1; j >= 0; j-- ){
      if ( FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM   ){
         AppropriateGear = j ;
        break ;
      }
    }
    
     CurrentGear = AppropriateGear ;
  
  }
  

}
	bool IsMobile()
	{
		if(Application.platform == RuntimePlatform.Android)
		return true;
		else
		return false;
	}
}
