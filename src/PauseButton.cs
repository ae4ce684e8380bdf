/*
 * Runs one in-race GUITexture button whose role is chosen by btn: going home, replaying, pausing,
 * resuming, opening settings, or setting the player car upright. Touch is polled in Update, and on
 * non-Android platforms mouse input arrives through OnMouseEnter, OnMouseExit and OnMouseUp. Both
 * paths end in the ActionUp coroutine. Pause and Resume toggle window_Pause and Time.timeScale.
 * The scene-loading cases set timeScale back to 1 first, because it is global and would stay at 0
 * after a pause.
 */
using UnityEngine;
using System.Collections;

public class PauseButton : MonoBehaviour {
	
	public Texture2D normal_texture;	
	public Texture2D selectr_texture;
	public AudioClip btn_sound;
	public sPause btn=sPause.Home;
	public static bool is_btn_press;
	public GameObject Play_window,Loaing_window,window_select_track,window_select_car,window_select_setting;
	public int currentlevel=1;
	public GameObject window_Pause;
	public bool is_gameover;
	public Transform playercar;
	public bool is_on_ground;
	void Start () 
	{

		// Pause buttons return before the Player lookup, so playercar stays unset on them; only
		// the reset case uses it.
		if(btn==sPause.Pause)
					return ;
		playercar=GameObject.FindGameObjectWithTag("Player").transform;
	}
	void Pause()
	{
		is_btn_press=false;	
	}
	void play_btn_sound () 
	{
		if(PlayerPrefs.GetInt("sound")==1)
		audio.PlayOneShot(btn_sound);
	}
	// Update is called once per frame
	void Update () 
	{
		if(Input.touchCount>0)
		{
			for ( var i = 0; i < Input.touchCount; ++i)
			{				
				var x=Input.GetTouch(i);
				
				// A press shows the highlight and plays the click at touch start, but the action
				// waits for the release.
				if(x.phase == TouchPhase.Began && guiTexture.HitTest (x.position ))
				{
					guiTexture.texture=selectr_texture;
					play_btn_sound();
				}
				
				// Every ended touch restores the normal texture, but the action runs only if the
				// finger lifts over the button, so sliding off cancels it.
				if(x.phase == TouchPhase.Ended )
				{	
					if(guiTexture.HitTest (x.position ))					
					StartCoroutine(ActionUp());
					
				guiTexture.texture=normal_texture;	
				}
						
			 }
		}
		
		// Escape quits only from a Home button, and only while is_btn_press is false.
		if(btn==sPause.Home && !is_btn_press && Input.GetKeyDown(KeyCode.Escape))
		Application.Quit();
	}	
	void OnMouseEnter()
	{
		if(!IsMobile())
		guiTexture.texture=selectr_texture;
	}
		
	
	void OnMouseExit()
	{
		if(!IsMobile())
		guiTexture.texture=normal_texture;
	}
	
	void OnMouseUp()
	{
		if(!is_btn_press  && !IsMobile())
		{
			StartCoroutine(ActionUp());
			play_btn_sound();
		}
	}
	
		IEnumerator ActionUp()
		{				
			
			switch(btn)
			{
				
			case sPause.Home:
			{
				
				// After a finished race this writes a key built from currentlevel, so currentlevel
				// 3 sets unlocklevel3 to 1.
				if(is_gameover)
				PlayerPrefs.SetInt("unlocklevel"+currentlevel,1);		
				Time.timeScale=1;
				Application.LoadLevel(0);
				break;
			}
			case sPause.Next:
			{
				break;
			}
			
			case sPause.Replay:
			{
			 // Sends showInterstitial to the object found by that name before the level reloads as
			 // level_ plus currentlevel.
			 GameObject.Find("AdmobVNTISInterstitialObject").SendMessage("showInterstitial");
			 if(is_gameover)
			 PlayerPrefs.SetInt("unlocklevel"+currentlevel,1);		
				Time.timeScale=1;
				Application.LoadLevel("level_"+currentlevel);
				break;
			}
			
			case sPause.home:
			{				
				break;
			}
			
			case sPause.Play:
			{
				window_select_track.active=false;
				window_select_car.active=false;
				window_select_setting.active=true;
				break;
			}
			case sPause.Pause:
			{
				
				// checkpoints sets PlayerCa.is_gameover when the race ends, so pausing is refused
				// after the finish.
				if(!PlayerCa.is_gameover)
				{
				window_Pause.active=true;
				Time.timeScale=0;
				}
				break;
			}	
		
			case sPause.Resume:
			{
				window_Pause.active=false;
				Time.timeScale=1;
				break;
			}	
			case sPause.reset:
				{
					// is_on_ground works as a lock: the car is moved once, and later taps do
					// nothing until the two-second wait below clears it.
					if(!is_on_ground)
					{
						is_on_ground=true;
						// Keeps pitch and heading but zeroes the roll angle, then lifts the car 2
						// units.
						playercar.transform.eulerAngles=new Vector3(playercar.transform.eulerAngles.x,playercar.transform.eulerAngles.y,0);
						playercar.transform.position=new Vector3(playercar.transform.position.x,playercar.transform.position.y+2,playercar.transform.position.z);
					}
					yield return new WaitForSeconds(2f);
					is_on_ground=false;
					break;
				}
			}
		}
		
		
	bool IsMobile()
	{
		// Only Android counts as mobile, so every other platform uses the mouse callbacks.
		if(Application.platform == RuntimePlatform.Android)
		return true;
		else
		return false;
	}
		
	IEnumerator reset()
	{
		yield return new WaitForSeconds(0.2f);
		is_btn_press=false;	
	}
}
