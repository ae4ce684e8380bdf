/*
 * Each frame, copies the "Time" string that GameTimer saves and the saved "speed" integer from
 * PlayerPrefs into two GUIText labels.
 */
using UnityEngine;
[System.Serializable]public class HudDisplay : MonoBehaviour {

    public GUIText guit_Time;
    public GUIText guit_speed;	

	// Use this for initialization
	public virtual void Start () {
	

	}
	
	// Update is called once per frame
	public virtual void Update () {

        guit_Time.text = string.Empty + PlayerPrefs.GetString("Time");
        guit_speed.text = string.Empty + PlayerPrefs.GetInt("speed");
		
	}
}
