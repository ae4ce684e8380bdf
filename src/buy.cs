/*
 * Buys the car selected by arrow_cars.portion_no when tapped or clicked, paying from the
 * total_doller balance in PlayerPrefs. A purchase marks the car as owned and makes it the current
 * car. It also hides this button and lock_ and shows start_.
 */
using UnityEngine;

public class buy : MonoBehaviour {

	public Texture2D normal_texture;	
	public Texture2D selectr_texture;
	public AudioClip btn_sound;
	public int total_doller;
	/// <summary>
	/// Indexed by arrow_cars.portion_no, so it needs an entry for every selectable car.
	/// </summary>
	public int[] price;
	public GUIText text_total;
	public GameObject lock_,start_,auto,manual;

	// Use this for initialization
	void Start () 
	{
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
		if(!IsMobile())
			ActionUp();
	}

	void ActionUp () 
	{
		// The balance is read again from PlayerPrefs on each press. Example: a balance of 500 and
		// a price of 300 for car 2 stores 200, sets is_car_buyed2 to 1 and sets currentcar to 2.
		total_doller=PlayerPrefs.GetInt("total_doller");
		print("total_doller = "+total_doller+"price  = "+price[arrow_cars.portion_no]);
		if(total_doller>= price[arrow_cars.portion_no])
		{
			total_doller=total_doller-price[arrow_cars.portion_no];
 			PlayerPrefs.SetInt("total_doller",total_doller);
			PlayerPrefs.SetInt("is_car_buyed"+arrow_cars.portion_no,1);
			gameObject.guiTexture.active=false;
			lock_.active=false;
			PlayerPrefs.SetInt("currentcar",arrow_cars.portion_no);
			start_.active=true;
		}
		// Runs whether or not the purchase went through, so a short balance just shows the amount
		// unchanged.
		text_total.text=""+total_doller+"$";
	}		
	bool IsMobile()
	{
		if(Application.platform == RuntimePlatform.Android)
		return true;
		else
		return false;
	}
}
