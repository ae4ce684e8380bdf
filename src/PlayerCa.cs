/*
 * Drives the player car. Start lowers the centre of mass, sets tilt sensitivity from a saved
 * setting, turns on the chosen car model and starts engine sound. Each frame after
 * startsetting.is_game_start, Update advances the static Timer and refreshes the time and speed
 * texts. It turns touches, or keyboard axes off Android, into front-wheel torque. It derives
 * engine RPM from wheel rpm so ShiftGears can pick a gear and the engine pitch can follow. On
 * Android it steers from the accelerometer, and it opens the pause window on Escape.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCa : MonoBehaviour
{
	 public WheelCollider FrontLeftWheel;
     public WheelCollider FrontRightWheel;
 
     public GUITexture gui_race;
     public GUITexture gui_break;
     public Texture2D[] tex_race;
     public Texture2D[] tex_break;
 
     public float[] GearRatio;
     public int CurrentGear = 0;
     private float EngineRPM = 0.0f;
     public float EngineTorque = 600.0f;
     public float MaxEngineRPM = 3000.0f;
     public float MinEngineRPM = 1000.0f;
     public Vector3 dir = Vector3.zero;
 
     /// <summary>
     /// This is the tilt steering sensitivity, and Start replaces the default.
     /// </summary>
     private int AccelerateVal = 40;
     /// <summary>
     /// This throttle multiplier scales motor torque: 1.5 drives forward, -1.5 reverses, and 0.005
     /// is near idle.
     /// </summary>
     public float value1;
	
	//texts
	public GUIText guit_Time;
	public GUIText guit_doller;
	public GUIText guit_speed;
	public GUIText guit_Tab;
	

	//timer
     private int  seconds;
		 private int  minte; 
	 /// <summary>
	 /// Elapsed race seconds. It is static so Positioncheck.setscore can read the player's finish
	 /// time.
	 /// </summary>
	 static public float  Timer;
	string str_time = string.Empty;
	int Total_times = 120;
	public int Total_timer =120;

	public Transform centreofmarks;
	
	//inable car
	public GameObject[] activecar;
	
	//gameover
	static public bool is_gameover;
	
	//paused
	public GameObject window_Pause;
	
	
	
	public virtual void Start () 
	{
		
		Timer = 0;
		is_gameover = false;
		
		// A lower centre of mass (y = -1.5) reduces the body's tendency to tip.
		var centerOfMass =rigidbody.centerOfMass;
				
		centerOfMass.y = -1.5f;
		rigidbody.centerOfMass = centerOfMass;
		
		
		
		// Integer arithmetic: a saved 50 gives 10 + 1000/100 = 20, 100 gives 30 and 0 gives 10.
		AccelerateVal = 10 + (20 * PlayerPrefs.GetInt ("accelrometer"))/100;
		Debug.Log ("acceleroatementer   = "+AccelerateVal);
		// Only the model at the saved car index is switched on, so that index must lie inside
		// activecar.
		activecar[PlayerPrefs.GetInt ("currentcar")].active = true;
		
		
		musciconoff ();
		
		// Simulation mode starts with forward throttle and hides the race button.
		if (PlayerPrefs.GetInt ("simulation") == 1)
		value1 =1.5f;
		
		if (PlayerPrefs.GetInt ("simulation") == 1)
		gui_race.active = false;
	}
	
	
	public virtual void stopengine()
	{
		audio.Stop();
	}
	
	public virtual void musciconoff()
	{
		if (PlayerPrefs.GetInt ("sound") == 1)
			audio.Play();
		else
			audio.Stop();
	}
 
 	public virtual void Update () 
     {
     // Until the start signal the body is put to sleep each frame, and the timer and input are
     // skipped.
     if(startsetting.is_game_start == false)
        rigidbody.Sleep ();
     
	else
	{
     	Timer += Time.deltaTime;
     	// Countdown from 120: Timer 45.7 gives 74.3, which is truncated to 74.
     	Total_timer =(int) (Total_times - Timer);
		// Timer 125.4 gives 2 minutes and 5 seconds, which the format shows as 02:05.
		seconds = (int)(Timer % 60);
		minte = (int)(Timer/60);
	
	  str_time = string.Format("{0:00}:{1:00}", minte, seconds);
		guit_Time.text = "Time         : " + str_time;
	guit_speed.text = "Km/h        : " + Mathf.FloorToInt(rigidbody.velocity.magnitude);
     
 
     if(PlayerPrefs.GetInt("simulation") == 0)
        {
            
         if(Input.touchCount > 0)		
            {
            	foreach(Touch touch in Input.touches)
            	{
                	if (touch.phase == TouchPhase.Began  || touch.phase == TouchPhase.Moved) 
               		{
                		// A touch on the left half reverses and one on the right half accelerates.
                		// A touch exactly at the midpoint matches neither and keeps the previous
                		// value1.
                		if (touch.position.x < Screen.width/2) 
   	        			{
   	            			value1=-1.5f;
   	            			gui_race.texture = tex_race[0];
	      					gui_break.texture = tex_break[1];
	             
	        			}	
                 		if (touch.position.x > Screen.width/2) 
            			{
                			value1 = 1.5f;
                			gui_race.texture = tex_race[1];
	      					gui_break.texture = tex_break[0];
            			}
					}else {
            			// Touches that are stationary or ending drop to a near-zero throttle.
            			value1 = 0.005f	;
            			gui_race.texture = tex_race[0];
	      				gui_break.texture = tex_break[0];
        			}  
               
            	// Torque is engine torque over the gear ratio, times value1. For example, 600 / 2
            	// * 1.5 = 450. It is set inside the loop, so the last touch decides.
            	FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*value1 ;
                FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*value1 ;
            	}
            }
            
         }
 
         else
         {
           // In simulation mode, a new or moving touch on the left reverses, while a new or moving
           // touch on the right leaves value1 unchanged. Any other touch sets full forward
           // throttle.
           if(Input.touchCount > 0){

            foreach(Touch touch in Input.touches)
            	{
    	if (touch.phase == TouchPhase.Began  || touch.phase == TouchPhase.Moved) 
            {
                	gui_race.active = false;
                	
                	if (touch.position.x < Screen.width/2) 
   	        			{
   	            			value1=-1.5f;
	      					gui_break.texture = tex_break[1];
	             
	        			}	
            }else 
            		{
            			value1 = 1.5f;
	      				gui_break.texture = tex_break[0];
        			}  
                        
            
                           
           
            	FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*value1 ;
            	
                FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])* value1;
            	}
            	}
         }
 
         // Drag grows with speed: 50 units per second gives 0.2.
         rigidbody.drag = rigidbody.velocity.magnitude / 250;
 
         // Engine RPM is the mean front-wheel rpm times the current gear ratio. ShiftGears
         // compares it with the limits.
         EngineRPM = ( (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 ) * GearRatio[CurrentGear];
 
         ShiftGears();
         
         // Pitch is 1 at zero RPM and is clamped at 2. For example, 1500 of 3000 RPM gives 1.5.
         audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM ) + 1.0f ;
         if( audio.pitch > 2.0f )
             audio.pitch = 2.0f;
 		
		
		
         // Off Android the keyboard axes set torque and up to 10 degrees of steering, overriding
         // any torque set by touch above.
         if(IsMobile()==false)
         {
             FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*(Input.GetAxis("Vertical"));
             FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*(Input.GetAxis("Vertical"));
             FrontLeftWheel.steerAngle = 10*Input.GetAxis("Horizontal");
             FrontRightWheel.steerAngle= 10*Input.GetAxis("Horizontal"); 
         }
 		
         if(IsMobile())
         {

             // AccelerateVal is applied twice. Tilt 0.5, value 20 and 0.02 s give dir.x = 0.1 and
             // a steer angle of 2 degrees.
             dir.x = Input.acceleration.x * AccelerateVal*Time.deltaTime/2;
             FrontLeftWheel.steerAngle = AccelerateVal*dir.x;
             FrontRightWheel.steerAngle= AccelerateVal*dir.x;
         }
		
         //pause button
		if (Input.GetKeyDown (KeyCode.Escape) && !is_gameover)
        {
			window_Pause.active = true;
			// A timeScale of zero stops deltaTime, so the timer and physics freeze. The pause is
			// skipped after game over.
			Time.timeScale =0;
        }
         }
    }
	 /// <summary>
	 /// When RPM reaches the maximum, picks the lowest gear whose ratio keeps the left wheel rpm
	 /// times the ratio below MaxEngineRPM. When RPM falls to the minimum, picks the highest gear
	 /// that keeps it above MinEngineRPM. If no gear qualifies, the current gear stays.
	 /// </summary>
	 public virtual void ShiftGears()
     {
             int AppropriateGear;
        
             if ( EngineRPM >= MaxEngineRPM )
             {
                 AppropriateGear = CurrentGear;
 
                 for (int i=0; i < GearRatio.Length; i++){
                     if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM ){
                         AppropriateGear = i;
                         break;
                     }
                 }
                 
                 CurrentGear = AppropriateGear;
             }
 
 
             if ( EngineRPM <= MinEngineRPM )
             {
                     AppropriateGear = CurrentGear;
 
                     for (int i = ( GearRatio.Length  - 1 ); i >= 0 ; i--){
                         if(FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM ){
                             AppropriateGear = i;
                             break;
                         }
                     }
                     CurrentGear = AppropriateGear;
             }
     }

	 public virtual bool IsMobile()
     {
     	// Only Android counts as mobile. Every other platform takes the keyboard and mouse paths.
     	return Application.platform == RuntimePlatform.Android;
     }
}
