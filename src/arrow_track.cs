/*
 * Arrow button for choosing a track. The Next and Back buttons share the static portion_no.
 * ActionUp steps it within the track image range and shows play or lock based on the saved flag
 * for shop_type plus the index. It then swaps the track image, hides the arrow that cannot go
 * further and updates the track number. Start marks track 0 unlocked, and only the Next button
 * resets the index.
 */
using UnityEngine;

[System.Serializable]
public class arrow_track : MonoBehaviour
{
	/// <summary>
	/// Next and back arrow actions, as a separate type from Arrow.
	/// </summary>
	public enum Arrow_track
	{
		Next,
		Back
	};
	 
    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public AudioClip btn_sound;
	public Arrow_track btn = Arrow_track.Next;
    public static int portion_no ;
    public static int total_level_unlock = 10;
    
    //lock
    	public GameObject lock_g;
    	public GameObject play_g;
    	
		//gui texture
    	public GUITexture gui_track;
    	public Texture2D[] tex_track;
    	
    	public string shop_type;
    
    	public GUIText text_trackno;
    
    public GUITexture gui_next;
    public GUITexture gui_back;
    
    
	
	public virtual void Start () 
	{
	
		// Only the Next instance resets the shared index. The text below shows it as 1-based, so
		// index 0 reads as 1.
		if(btn == Arrow_track.Next)
		portion_no = 0;
		
		
		text_trackno.text = ""+ ( portion_no + 1) ;
		
		gui_back.active = false;
		
		 // Track 0 is always unlocked. The key is shop_type followed by the index.
		 PlayerPrefs.SetInt(shop_type+0,1) ;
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
              
              // A release over the button runs ActionUp, and any ending touch restores the normal
              // texture.
              if (touch.phase == TouchPhase.Ended)
              {
                 if (guiTexture.HitTest(touch.position)==true)
                    ActionUp();
                 
                 guiTexture.texture = normal_texture;
              }
           }
        }
        
        
        // When user presses back button on android the main menu is loaded
        if(btn == Arrow_track.Next && IsMobile()==true)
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
        if(IsMobile()==false)
            ActionUp();
    }
 
    public virtual void ActionUp()
    {
        switch (btn)
        {
            case Arrow_track.Next:
        		// The index stays between 0 and tex_track.Length - 1, so a press at either end
        		// changes nothing but refreshes the display.
        		if(portion_no < tex_track.Length - 1)
        		portion_no ++;
        	break;
        		
        	case Arrow_track.Back:
        		if(portion_no > 0)
        		portion_no--;
        		
        	break;
        }
        
        // A missing key reads as 0, so any track never marked 1 shows the lock.
        if(PlayerPrefs.GetInt(shop_type+portion_no)==1)
		{
			lock_g.active = false;
			
			play_g.active = true;
		}
		else
		{
			play_g.active = false;
			lock_g.active = true;
			
			
		}
		
        gui_track.texture = tex_track[portion_no];
        
        // At index 0 only Next shows, at the last index only Back shows, and in between both show.
        if(portion_no == 0)
        {
        	gui_next.active = true;
        	gui_back.active = false;
	     	
        }else if(portion_no == (tex_track.Length-1))
        {
        	gui_next.active = false;
        	gui_back.active = true;
        }else 
        {
        	gui_next.active = true;
        	gui_back.active = true;
        }
        
        // The displayed number is 1-based, so index 2 shows 3.
        text_trackno.text = ""+ ( portion_no + 1) ;
    }
    
	
	public virtual bool IsMobile()
     {
     	return Application.platform == RuntimePlatform.Android;
     }
}
