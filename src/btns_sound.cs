/*
 * Toggles the setting stored under the PlayerPrefs key named by Type, where 1 means on. The button
 * shows btns_texture[0] for on and btns_texture[1] for off. The same flip runs from OnMouseUp on
 * non-Android platforms and from a touch released over the button. When Type is "Music", it also
 * sends musicon or musicoff to the object named Music.
 */
using UnityEngine;

public class btns_sound : MonoBehaviour {

	public static string ClickOnButtns;
	public Texture2D[] btns_texture;
 	public GUITexture btns_gui;
	public AudioClip ButtonClickSound;
	public string Type;
	
	void OnMouseUp()
	{
		if(!IsMobile())
		{
		    if(PlayerPrefs.GetInt(Type)==1)
		    {
				PlayerPrefs.SetInt(Type,0);
				btns_gui.guiTexture.texture=btns_texture[1];
				if(Type=="Music")
				GameObject.Find("Music").SendMessage("musicoff");
			}
			else
			{
				PlayerPrefs.SetInt(Type,1);
				btns_gui.guiTexture.texture=btns_texture[0];
				if(Type=="Music")
				GameObject.Find("Music").SendMessage("musicon");
			}
		  
		}
	}
	// Use this for initialization
	void Start () 
	{
		// GetInt returns 0 for a missing key, so without these first-run writes both settings
		// would start as off.
		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetInt("Music",1);
			GameObject.Find("Music").SendMessage("musicon");
		}
		if(!PlayerPrefs.HasKey("sound"))
		PlayerPrefs.SetInt("sound",1);
			
		// The texture shown at start follows the saved value, so the button matches the setting
		// before any tap.
		if(PlayerPrefs.GetInt(Type)==1)
		btns_gui.guiTexture.texture=btns_texture[0];
		else
		btns_gui.guiTexture.texture=btns_texture[1];
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.touchCount>0)
		{
			for ( var i = 0; i < Input.touchCount; ++i)
			{				
				var x=Input.GetTouch(i);
				
				// The click plays only while this button's own setting is on, and it is checked
				// before the release flips it.
				if(x.phase == TouchPhase.Began && guiTexture.HitTest (x.position ) && PlayerPrefs.GetInt(Type)==1)
				{
					audio.PlayOneShot(ButtonClickSound);
				}
				
				if(x.phase == TouchPhase.Ended  && guiTexture.HitTest (x.position ))
				{	
					if(PlayerPrefs.GetInt(Type)==1)
				    {
						PlayerPrefs.SetInt(Type,0);
						btns_gui.guiTexture.texture=btns_texture[1];
						if(Type=="Music")
				        GameObject.Find("Music").SendMessage("musicoff");
					}
				else
				{
					PlayerPrefs.SetInt(Type,1);
					btns_gui.guiTexture.texture=btns_texture[0];
					if(Type=="Music")
				    GameObject.Find("Music").SendMessage("musicon");
				}
				  
				}
						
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
}
