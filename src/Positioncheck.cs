/*
 * Ranks the player against the enemy cars and builds the results table. check_positon counts the
 * enemies that have passed more checkpoints than CarCheckpoint.ch_checkpoints, giving a place of 1
 * or higher. setscore uses that place: it freezes time, randomly orders four named opponents
 * around the player and derives their finishing times from PlayerCa.Timer. It then adds the
 * place's prize to the saved total and fills five name and time rows.
 */
using UnityEngine;

	[System.Serializable]
public class Positioncheck : MonoBehaviour 
{

		public ckp_enemy[] enemy_check_points;
      	public GUIText position_check;
      	int total_laps ;
      	
      	
      	int position_holder;
		string[] name_enemy= new string[] {"Boom1","Boom2","Spdr ","Turbo","new"};
		public string[] name_player = new string[] {"","","",""};
      	public GUIText[] Text_name ;
      	public GUIText[] Text_time;
      	
      	
	/// <summary>
	/// Prize for each finishing place, from first to fifth.
	/// </summary>
	int[] doller = new int[] {1000,800,500,300,200};

	public virtual void Start() 
	{
		total_laps = PlayerPrefs.GetInt("total_laps");
	
	
	}
	
	public virtual void Update() 
	{
		if(startsetting.is_game_start == false)
    	    rigidbody.Sleep ();
			
	}
	
	
	public virtual void check_positon()
 	{ 	
 		// The place rises by one for each enemy with more checkpoints. Ties do not push the player
 		// down.
 		position_holder = 1;
		 for(var g=0;g<enemy_check_points.Length;g++)
	 		{
	 			
	 			if(enemy_check_points[ g].ch_points > CarCheckpoint.ch_checkpoints)
	 			{
			 		position_holder ++;
	 			}
	 		}
	 	position_check.text = "" + position_holder; 	
 	}
 	
 	public virtual void setscore()
	{
 			Time.timeScale = 0;
 	
 		var p_enemy = 0;
		// Duplicates are rerolled until the first four indices are distinct values from 0 to 3.
		// The fifth slot stays 0.
		int[] enemy_order = new int[] { Random.Range(0,4),Random.Range(0,4),Random.Range(0,4),Random.Range(0,4),0};
		while(enemy_order[0] == enemy_order[1])
		{
			enemy_order[1] = Random.Range(0,4);
		}
		while(enemy_order[2]==enemy_order[0] || enemy_order[2] == enemy_order[1])
		{
			enemy_order[2] = Random.Range(0,4);
		}
		while(enemy_order[3]==enemy_order[0] || enemy_order[3] == enemy_order[1] || enemy_order[3] ==enemy_order[2])
		{
			enemy_order[3] = Random.Range(0,4);
		}
		
		var plyer_name = new string[] {"" ,"" ,"" ,"" ,"" };
		
		var doller_string = new string[] {"0","0" ,"0" ,"0" ,"0"};	
		var s_no = 0;
		
		// The player's row uses name_player[3], and the other places take opponents in enemy_order
		// sequence.
		for(var g=1;g<=5;g++)
		{
			 if(g != position_holder )
			 {
			 	Debug.Log(name_enemy[enemy_order[p_enemy]]);
			 	Debug.Log("lenth =  "+plyer_name.Length);
			 	Debug.Log("enemy_order[p_enemy] =  "+enemy_order[p_enemy] );
			 	Debug.Log("p_enemy =  "+p_enemy );
			 	plyer_name[s_no] = name_enemy[enemy_order[p_enemy]];		
				p_enemy++;
				s_no++;
			 }else
			 {
			 	Debug.Log(name_player[3]);
			 	plyer_name[s_no] = name_player[3];
			 	s_no ++;
			 }
		 }
 		
 		
 		var place_time = new int[] {0,0,0,0,0,0,0};
 		// Example with place 3 at 100 s: integer Random.Range excludes its maximum, so place 2
 		// gets 95 and place 1 gets 89 or 90. Place 4 gets 110 to 119 and place 5 gets 120 to 139.
 		place_time[position_holder -1] = (int) PlayerCa.Timer;
 		doller_string[position_holder -1 ] = doller[position_holder -1]+"$";
 		
 		var t_time = 1;
		for(var c= position_holder-1 ;c>=1;c--)
 		{
 			if(c != position_holder)
			{
				place_time[c -1] = (int) (PlayerCa.Timer - Random.Range(t_time*5,t_time*6));
			}
			t_time ++;
 		}
 		
 		t_time = 1;
 		for(var c= position_holder + 1;c<=5;c++)
 		{
 			if(c != position_holder)
				place_time[c -1] = (int) (PlayerCa.Timer + Random.Range(t_time*10,t_time*20));
			t_time ++;
 		}
 		
 		// The prize for the player's place is added to the running total kept in PlayerPrefs.
 		var total_doller = PlayerPrefs.GetInt("total_doller");
 		total_doller += doller[position_holder - 1];
 		PlayerPrefs.SetInt ("total_doller", total_doller);
 			 
 		for(var h =0;h<5;h++)
 		{
 			Text_name[h].text = ""+(h+1) +"  "+plyer_name[h];
 			// Whole seconds are split for display, so 95 shows as 01:35.
 			var s = place_time[h] % 60;
			var min = (place_time[h]/60);
			Text_time[h].text = string.Format("{0:00}:{1:00}", min, s)+"    "+doller_string[h];
 		}
 		
 	}
 
}
