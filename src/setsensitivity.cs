/*
 * Slider for the accelrometer setting. Start sizes the track and the knob from the screen size and
 * places the knob at the stored percentage. OnMouseOver runs every frame the pointer hovers, moves
 * the knob to the pointer and saves the new value.
 */
using UnityEngine;

public class setsensitivity : MonoBehaviour {
	
	public GUITexture bar;
	public float total_width;
	public float percentage;
	public float xpoint;
	public int MouseOverCount;
	// Use this for initialization
	void  Start (){
		
		guiTexture.pixelInset=new Rect(Screen.width/1.6393f,Screen.height/2.7428f,Screen.width/5.71428f,Screen.height/12);
		
		
		bar.pixelInset=new Rect(Screen.width/1.6393f,Screen.height/2.7428f,Screen.width/36.3636f,Screen.height/14.1176f);
		
		
		 total_width=Screen.width/5.7142f;
		 percentage=PlayerPrefs.GetInt("accelrometer");
		 xpoint=(percentage*total_width)/100;
		print("percentage  = "+percentage);
		
		bar.pixelInset=new Rect((xpoint+(Screen.width/1.6393f)-Screen.width/80),Screen.height/2.7428f,Screen.width/36.3636f,Screen.height/14.1176f);
		
		}
	
	// Update is called once per frame
	void  Update (){
	}
	void  OnMouseOver (){
		MouseOverCount++;
		
		// Percentage is the pointer's offset from the track's left edge divided by total_width.
		// With total_width 200, an offset of 50 gives 25, so xpoint is 50.
		percentage=(Input.mousePosition.x-Screen.width/1.6393f)*100/total_width;
	print("position  = "+percentage);
		xpoint=(percentage*total_width)/100;
		
		bar.pixelInset=new Rect((xpoint+(Screen.width/1.6393f)-Screen.width/80),Screen.height/2.7428f,Screen.width/36.3636f,Screen.height/14.1176f);
		// Saved as an int, so 25.7 is stored as 25.
		PlayerPrefs.SetInt("accelrometer",(int)percentage);
		
		
		
	}
}
