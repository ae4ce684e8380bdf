/*
 * Adds the scaled frame time to a static float, formats it as minutes and seconds, and saves it
 * under "Time" every frame for HudDisplay to show.
 */
using UnityEngine;
[System.Serializable]public class GameTimer : MonoBehaviour {
	
	private int seconds, minte;
    [System.NonSerializedAttribute]public static float Timer = 0;
    private string str_time = string.Empty;
    private int Total_times = 120;

    public int Total_timer=120;

	// Use this for initialization
	public virtual void Start () {
		Timer = 0;
	}
	
	// Update is called once per frame
	public virtual void Update () {

        // Time.deltaTime is zero while timeScale is 0, so the clock stops on the end screens.
        Timer += Time.deltaTime;
        Total_timer=(int)(Total_times-Timer);
		// Example: Timer 125.7 gives 2 minutes and 5 seconds, shown as "02:05".
		seconds = (int)(Timer % 60);
		minte = (int)(Timer / 60);
		str_time = string.Format("{0:00}:{1:00}",minte, seconds);
        PlayerPrefs.SetString("Time", str_time);
	}
}
