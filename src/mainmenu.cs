/*
 * Runs one main-menu GUITexture button whose role is chosen by btn. It switches between the track,
 * car and settings windows, chooses automatic or manual control, opens store pages, or loads the
 * chosen track. Touch is polled in Update, and on non-Android platforms mouse clicks arrive
 * through OnMouseUp; both end in ActionUp. Start writes first-run defaults to PlayerPrefs and sets
 * each button's indicators from the saved values.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour {
	
	public Texture2D normal_texture;	
	public Texture2D selectr_texture;
	public AudioClip btn_sound;
	public Status btn=Status.Next;
	public static bool is_btn_press;
	public GameObject Setting_window,Loaing_window,window_select_track,window_select_car,window_select_setting;
	public GUIText text_total_doller;
	public GameObject lock_car,buy_car,loading;
	public GameObject auto,manual;

	void Start () 
	{
		is_btn_press=false;	
		int total_doller=PlayerPrefs.GetInt("total_doller");
		
		if(btn==Status.Setting)
		text_total_doller.text=""+total_doller+"$";

		// The accelrometer key doubles as a first-run marker: when it is missing, the sensitivity,
		// lap count, car and control-mode defaults are all written together.
		if(!PlayerPrefs.HasKey("accelrometer"))
		{
			PlayerPrefs.SetInt("accelrometer",50);
			PlayerPrefs.SetInt("total_laps",3);
			PlayerPrefs.SetInt("currentcar",0);
			PlayerPrefs.SetInt("simulation",0);
		}
		if(btn==Status.simulation_auto)
		{
			// simulation 1 shows auto and hides manual, and 0 does the reverse, matching what
			// ActionUp saves.
			if(PlayerPrefs.GetInt("simulation")==1)
			{
				auto.active=true;
				manual.active=false;
			}
			else
			{
				auto.active=false;
				manual.active=true;
			}
		}
		// Next and Start buttons hide the lock and buy overlays when the menu opens.
		if (btn==Status.Next)
		{
			lock_car.active=false;
			buy_car.active=false;
		}
		if(btn==Status.Start)
		lock_car.active=false;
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
				
				if(x.phase == TouchPhase.Began && guiTexture.HitTest (x.position ))
				{
					guiTexture.texture=selectr_texture;
					play_btn_sound();
				}
				
				if(x.phase == TouchPhase.Ended )
				{	
					if(guiTexture.HitTest (x.position ))					
					ActionUp();
					
				guiTexture.texture=normal_texture;	
				}
						
			 }
		}
		
		// Escape quits the app only from the Next button.
		if(btn==Status.Next && !is_btn_press && Input.GetKeyDown(KeyCode.Escape))
		Application.Quit();
	}	
	void OnMouseEnter()
	{
		if(!IsMobile())
		guiTexture.texture=selectr_texture;
		// Logs the button's pixel rectangle on every hover.
		print("rect= "+guiTexture.pixelInset);
	}
		
	
	void OnMouseExit()
	{
		if(!IsMobile())
		guiTexture.texture=normal_texture;
	}
	
	void OnMouseUp()
	{
		if(!is_btn_press && !IsMobile())
		ActionUp();
	}
	
		void ActionUp()
		{				
			
			switch(btn)
			{
				
			case Status.Next:
			{
				
				window_select_track.active=true;
				window_select_car.active=false;
				window_select_setting.active=false;
				print("nnnext");
				break;
			}
			
			case Status.More:
			{
				 // Opens the store listing through the system's URL handler.
				 Application.OpenURL("https://play.google.com/store/apps/developer?id=tallevo"); 
				break;
			}
			case Status.More_games:
			
			{
				break;
			}
			case Status.home:
			{
				window_select_track.active=false;
				window_select_car.active=true;
				window_select_setting.active=false;
				break;
			}
			case Status.Setting:
			{
				window_select_track.active=false;
				window_select_car.active=false;
				window_select_setting.active=true;
				break;
			}
			case Status.simulation_auto:
			{
				auto.active=true;
				manual.active=false;
				// Saved so that any simulation_auto button restores the matching indicator in its
				// Start.
				PlayerPrefs.SetInt("simulation",1);
				
				break;
			}
			case Status.simulation_manual:
			{
				auto.active=false;
				manual.active=true;
				PlayerPrefs.SetInt("simulation",0);
				break;
			}
			
			case Status.Start:
			{
				loading.active=true;
				// Track levels count from 1, so arrow_track.portion_no 0 loads level_1.
				Application.LoadLevel("level_"+(arrow_track.portion_no+1));
				break;
			}
		
			case Status.Rateus:
			{
				 Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carracing"); 
				break;
			}
			
	
		}
		}
		
		
	bool IsMobile()
	{
		if(Application.platform == RuntimePlatform.Android)
		return true;
		else
		return false;
	}
		
	/// <summary>
	/// When run as a coroutine, clears is_btn_press after 0.2 seconds.
	/// </summary>
	IEnumerator reset()
	{
		
		yield return new WaitForSeconds(0.2f);
		is_btn_press=false;	
	}
}
