/*
 * Plays or stops this AudioSource at start from the saved "Music" setting, where only 1 means on;
 * musicon and musicoff switch it directly without changing the saved value.
 */
using UnityEngine;
[System.Serializable]public class Backmuc : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
        musciconoff();		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	public virtual void musciconoff(){

        if (PlayerPrefs.GetInt("Music") == 1)
            GetComponent<AudioSource>().Play();
        else GetComponent<AudioSource>().Stop();
	}
	public virtual void musicon(){
        GetComponent<AudioSource>().Play();
		
		Debug.Log("sound   on");
	}
	
	public virtual void musicoff(){
        GetComponent<AudioSource>().Stop();
        Debug.Log("sound   off");
	}
}
