/*
 * Loads the saved total lap count into a private field when the scene starts. No other member does
 * any work.
 */
using UnityEngine;

	[System.Serializable]
public class Gameover : MonoBehaviour 
{

		public string[] name_enemycar;
      	public ckp_enemy[] enemy_check_points;
      	private int total_laps;
      	
	public virtual void Start() 
	{
		total_laps = PlayerPrefs.GetInt("total_laps");
	}
	
	public virtual void Update() 
	{

	}
	
	 public virtual void set_score()
 	{
 	
 	}
	

}
