/*
 * Arrow button for stepping through cars in the shop. A touch or mouse release over it runs
 * ActionUp. ActionUp moves the shared static portion_no within the car image range and saves it as
 * the current car. It then shows either play or the lock, price and buy objects, based on the
 * saved flag for shop_type plus the index. Finally it swaps the car and price images and hides the
 * arrow that cannot go further. Start selects car 0 and marks it owned.
 */
using UnityEngine;

[System.Serializable]
public class arrow_cars : MonoBehaviour
{
	/// <summary>
	/// Two menu arrow directions, forward and backward, for stepping through choices.
	/// </summary>
	public enum Arrow
	{
		Next,
		Back
	};
	 
    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public AudioClip btn_sound;
	public Arrow btn = Arrow.Next;
    /// <summary>
    /// Static, so the Next and Back buttons share one index.
    /// </summary>
    public static int portion_no ;
    
    	//lock
    	public GameObject lock_g;
		public GameObject buy_g;
		public GameObject play_g;
    	public GUITexture gui_price;
    	public GUITexture gui_cars;
    	
		//gui texture
    	public Texture2D[] tex_price;
    	public Texture2D[] tex_cars;
    	
    	public string shop_type;
    public int current_car = 0;
    public static int total_level_unlock = 10;
    
    
    
    
    public GUITexture gui_next;
    public GUITexture gui_back;
    
	
	public virtual void Start () 
	{
	
		portion_no = 0;
		
		gui_back.active = false;
		
		 // The key is shop_type followed by the index, and a stored 1 means unlocked.
		 PlayerPrefs.SetInt (shop_type+0,1) ;
		 PlayerPrefs.SetInt ("is_car_buyed"+0,1) ;
		 PlayerPrefs.SetInt("currentcar", portion_no);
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
              // A touch start highlights the button and plays the sound. The action runs only if
              // the touch also ends over the button, but any ending touch restores the normal
              // texture.
              if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
              {
                 guiTexture.texture = selectr_texture;
                 play_btn_sound ();
              }
              
              if (touch.phase == TouchPhase.Ended)
              {
                 if (guiTexture.HitTest(touch.position)==true)
                    ActionUp();
                 
                 guiTexture.texture = normal_texture;
              }
           }
        }
        
        
        // When user presses back button on android the main menu is loaded
        if(btn == Arrow.Next && IsMobile()==true)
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
        // On Android the touch loop in Update runs ActionUp instead.
        if(IsMobile()==false)
            ActionUp();
    }
 
    public virtual void ActionUp()
    {
        switch (btn)
        {
            case Arrow.Next:
        		// The index stays between 0 and tex_cars.Length - 1. A press at either end leaves
        		// it unchanged but still refreshes the display.
        		if(portion_no < tex_cars.Length - 1)
        		portion_no ++;
        	break;
        		
        	case Arrow.Back:
        		if(portion_no > 0)
        		portion_no--;
        		
        	break;
        }
        
        PlayerPrefs.SetInt("currentcar", portion_no);
        	
        // GetInt reads 0 for a missing key, so any car never marked 1 shows the lock, price and
        // buy objects.
        if(PlayerPrefs.GetInt(shop_type+portion_no)==1)
		{
			lock_g.active = false;
			gui_price.active = false;
			buy_g.active = false;
			play_g.active = true;
		}
		else
		{
			play_g.active = false;
			lock_g.active = true;
			gui_price.active = true;
			buy_g.active = true;
			
		}
		
        gui_cars.texture = tex_cars[portion_no];
        gui_price.texture = tex_price[portion_no];
        
        // At index 0 only Next shows, at the last index only Back shows, and in between both show.
        // With a single car, the index 0 case wins.
        if(portion_no == 0)
        {
        	gui_next.active = true;
        	gui_back.active = false;
	     	
        }else if(portion_no == (tex_cars.Length-1))
        {
        	gui_next.active = false;
        	gui_back.active = true;
        }else 
        {
        	gui_next.active = true;
        	gui_back.active = true;
        }
    }
    
    public virtual bool IsMobile()
     {
     	return Application.platform == RuntimePlatform.Android;
     }
}
