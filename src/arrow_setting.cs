/*
 * Settings arrow that changes the lap count (1 to 5) or difficulty (0 to 2, shown as Normal,
 * Medium, Difficult) and saves each change to PlayerPrefs. Start loads both saved values into
 * static fields shared by every arrow, defaults the laps to 3 if none were saved, and fills the
 * texts. Touch only highlights the button and plays the sound; mouse release runs ActionUp. On
 * Android the next_laps button loads the main menu on the back key.
 */
using UnityEngine;

[System.Serializable]
public class arrow_setting : MonoBehaviour
{
	/// <summary>
	/// Arrow actions that step the lap count or difficulty forward or back.
	/// </summary>
	public enum Arrow_setting 
	{
		next_laps,
		back_laps,
		next_difficulty,
		back_difficulty
	};
	 
    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public AudioClip btn_sound;
	public Arrow_setting btn = Arrow_setting.next_laps;
    /// <summary>
    /// Static, so every arrow in the scene edits the same values.
    /// </summary>
    static public int no_laps;
    static public int no_difficulty;

    
    
    string[] string_difficulty = new string[]{"Normal","Medium","Difficult"};

    
    public GUIText text_laps;
    public GUIText text_difficulty;
    
	
	public virtual void Start () 
	{
	
		no_laps = PlayerPrefs.GetInt("total_laps");
		no_difficulty = PlayerPrefs.GetInt("difficulty");
		
		// The difficulty text is set before the lap default below. A missing difficulty key reads
		// as 0, which shows Normal.
		text_difficulty.text  = ""+string_difficulty[no_difficulty];
		
		
		// Without this default, a first run would read 0 laps, because GetInt returns 0 for a
		// missing key.
		if(!PlayerPrefs.HasKey("total_laps")) {
        		PlayerPrefs.SetInt("total_laps", 3);
        		no_laps = 3;
        	}
		text_laps.text = ""+ no_laps;
		
		
		Debug.Log("portion = "+no_laps + "   k  = "+PlayerPrefs.GetInt("total_laps"));
		
		
	}
	
	public virtual void play_btn_sound()
	{
		if (PlayerPrefs.GetInt ("sound") == 1)
		{	
			audio.PlayOneShot (btn_sound);
		}
	}
	
	
    public virtual void Update()
    {

        if (Input.touchCount > 0)
        {
           for (var i = 0; i < Input.touchCount; ++i) 
           {
              var touch = Input.GetTouch(i);
              if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
              {
                 guiTexture.texture = selectr_texture;
                 play_btn_sound ();
              }
              
              // An ending touch only restores the normal texture and does not call ActionUp, so
              // changes arrive through OnMouseUp.
              if (touch.phase == TouchPhase.Ended)
              {
                 guiTexture.texture = normal_texture;
              }
           }
        }
        
        // When user presses back button on android the main menu is loaded
        if(btn == Arrow_setting.next_laps && IsMobile()==true)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                Application.LoadLevel("mainmenu");
            }
        }
    }
 
    public virtual void OnMouseEnter()
    {
        if(IsMobile()==false)
            guiTexture.texture = selectr_texture;
    }
 
    public virtual void OnMouseExit()
    {
        if(IsMobile()==false)
            guiTexture.texture = normal_texture;
    }
 
    public virtual void OnMouseUp()
    {
        // No platform check here, so a mouse release runs the action on every platform.
        ActionUp();
    }
 
    public virtual void ActionUp()
    {
        switch (btn)
        {
            case Arrow_setting.next_laps:
                // Laps stop at 5 and at 1. The text and saved value are rewritten even when the
                // count is unchanged.
                if(no_laps < 5)
                    no_laps ++;
                
                text_laps.text = ""+ no_laps;
                PlayerPrefs.SetInt("total_laps",no_laps);
                break;
                
            case Arrow_setting.back_laps:
                if(no_laps>1)
                no_laps--;
                text_laps.text = ""+no_laps;
                PlayerPrefs.SetInt("total_laps",no_laps);
                break;
                
           case Arrow_setting.next_difficulty:
                // Difficulty stays between 0 and 2, so it always indexes string_difficulty.
                if(no_difficulty < 2)
                    no_difficulty ++;
                
                text_difficulty.text  = ""+string_difficulty[no_difficulty];
                PlayerPrefs.SetInt("difficulty", no_difficulty);
                break;
                
            case Arrow_setting.back_difficulty:
                if(no_difficulty > 0)
                no_difficulty--;
                
                text_difficulty.text  = ""+string_difficulty[no_difficulty];  
                PlayerPrefs.SetInt("difficulty", no_difficulty);    
                break;
       }
    
    }
    
	
	public virtual bool IsMobile()
     {
     	return Application.platform == RuntimePlatform.Android;
     }
}
