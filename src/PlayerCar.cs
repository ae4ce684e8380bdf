/*
 * Drives the player car: each frame it turns touch, keyboard and tilt input into front-wheel
 * torque and steering, picks a gear from wheel speed, and sets the engine sound pitch from the
 * resulting RPM. Hitting an object tagged "hurdle" or "park" shows the matching menu, freezes time
 * and stops the sound. Start lowers the center of mass and resets timeScale to 1, so a freeze from
 * an earlier end screen does not carry over.
 */
using UnityEngine;
[System.Serializable]public class PlayerCar : MonoBehaviour {
	public WheelCollider FrontLeftWheel,FrontRightWheel,RearRightWheel,RearLeftWheel;
	public float[] GearRatio;
	public int CurrentGear;
	//torque of the engine
	public float  EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f,MinEngineRPM = 1000.0f;
	private float EngineRPM;
	//two menu Gameover menu,levelComplete
	public GameObject gameOvermenu;
	public GameObject levelComplete;
	 /// <summary>
	 /// Tilt gain, set to 30 in Start and applied twice in the tilt steering.
	 /// </summary>
	 int AccelerateVal;
	public Vector3 dir = Vector3.zero;
	public float value1;
	public virtual void Start () {
		//Change the Center of Mass.
		Vector3 centerOfMass =  GetComponent<Rigidbody>().centerOfMass; centerOfMass.y = -1.5f;  GetComponent<Rigidbody>().centerOfMass =centerOfMass;
		//set time scale value is 1.
		Time.timeScale = 1;
		//Play sound.

		PlaySound();
		//AccelerateVal value is 30.
		AccelerateVal = 30;
	}
	public virtual void Update () {
		//Steer and move of ios.
		if(Input.touchCount > 0)
		{
			for(var i=0;i < Input.touches.Length ; i++)
			{
				if(Input.touches[i].phase == TouchPhase.Began ||  Input.touches[i].phase == TouchPhase.Moved)
				{
					// Touches on the right half give forward torque and on the left half reverse;
					// a touch that is neither starting nor moving gives nearly none.
					if(Input.touches[i].position.x >= Screen.width / 2)
					value1 = 1.5f;
					else if(Input.touches[i].position.x <= Screen.width/2)
						value1 = -1.5f;
				
				} else
				value1 = 0.005f;
					
				
			
				// Set once per touch, so the last touch in the list decides.
				FrontLeftWheel.motorTorque =  (EngineTorque/GearRatio[CurrentGear]) *(value1);
				FrontRightWheel.motorTorque =  (EngineTorque/GearRatio[CurrentGear]) *(value1);	
	
			}
		}
		// Drag rises with speed: 25 m/s gives drag 0.1.
		GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().velocity.magnitude/250;
		PlayerPrefs.SetInt("speed", Mathf.FloorToInt(GetComponent<Rigidbody>().velocity.magnitude));
		// Example: a mean front wheel rpm of 400 in ratio 3 gives 1200.
		EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm)/2)*GearRatio[CurrentGear];
		ShiftGears();
		//Engine frequency (pitch) of the car.
		GetComponent<AudioSource>().pitch = Mathf.Abs(EngineRPM/MaxEngineRPM) + 1.0f;
		if(GetComponent<AudioSource>().pitch > 2.0f)
		GetComponent<AudioSource>().pitch = 2f;
		//steer wheels.
		if(Input.touchCount == 0)
		{
		FrontLeftWheel.motorTorque =  (EngineTorque/GearRatio[CurrentGear]) * Input.GetAxis("Vertical") ;
		FrontRightWheel.motorTorque =  (EngineTorque/GearRatio[CurrentGear]) * Input.GetAxis("Vertical") ;		
		}
		FrontLeftWheel.steerAngle = 350 * Input.GetAxis("Horizontal");
		FrontRightWheel.steerAngle = 350 * Input.GetAxis("Horizontal");
		dir.x = Input.acceleration.x * AccelerateVal * Time.deltaTime/2;
		// Replaces the keyboard angle above; example: tilt 0.5 at a 0.02 s frame gives dir.x 0.15
		// and an angle of 4.5 degrees.
		FrontLeftWheel.steerAngle = (AccelerateVal)*dir.x;
		FrontRightWheel.steerAngle = (AccelerateVal)*dir.x;
	}
	/// <summary>
	/// Above the limit, takes the lowest index whose ratio keeps the left front wheel under
	/// MaxEngineRPM; below the minimum, the highest that keeps it above MinEngineRPM; if none fits
	/// the gear stays. Example: ratios {4,3,2} at 900 rpm give 3600, then 2700, so gear 1.
	/// </summary>
	public virtual void ShiftGears () {
		if(EngineRPM >= MaxEngineRPM)
		{var AppropriateGear = CurrentGear;
			
			for(var i=0;i<GearRatio.Length;i++)
			{
				if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		if(EngineRPM <=MinEngineRPM)
		{var AppropriateGear = CurrentGear;
			
			for(var j=GearRatio.Length-1;j>=0;j--)
			{
				if(FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
				{
					AppropriateGear = j;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}
	public virtual void OnCollisionEnter (Collision col) {
		if(col.gameObject.tag == "hurdle")
		{	gameOvermenu.active = true;
			// Zero timeScale halts physics and every deltaTime-based update.
			Time.timeScale = 0;
			StopSound();}
		else if(col.gameObject.tag == "park")
		{
			levelComplete.active = true;
			Time.timeScale = 0;
			StopSound();
			
		
		}
	
	}
	public virtual void PlaySound () {
		//what song on the background you are playing.
		GetComponent<AudioSource>().Play();
	}
	public virtual void StopSound () {
		//stop the song.
		GetComponent<AudioSource>().Stop();
	}
}
