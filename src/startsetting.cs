/*
 * Before a race, picks one random column shared by all four rival cars and loads each car's speed
 * factor, start delay and torque. It then shows 3, 2, 1, GO one second apart, and sets both the
 * static flag and the is_game_start PlayerPref half a second after GO.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class startsetting : MonoBehaviour
{
	static public bool is_game_start = false;
	public GUIText text_timer;
	private float[,] start_value = { { 0.8f, 1.2f, 1.1f, 1 }, { 1, 1.1f, 1.2f, 0.8f }, { 1.1f, 0.8f, 1, 1.2f }, { 1.2f, 1, 0.8f, 1.1f } };
	private int[,] start_time = { { 6, 0, 2, 4 }, { 4, 2, 0, 6 }, { 2, 6, 4, 0 }, { 0, 4, 6, 0 } };
	private int[] enginetourque = { 200, 300, 400 };
	private int no;
	public GameObject[] carmodels;
	public enemy_car[] enemycar;
	IEnumerator Start()
	{

		PlayerPrefs.SetInt ("is_game_start", 0);
		is_game_start = false;
		// Integer Random.Range excludes the upper bound, so no is 0, 1 or 2.
		no = Random.Range (0, 3);
		setvalue ();
		for(int i=0; i<3; i++)
		{
			yield return new WaitForSeconds (1);
			text_timer.text = "" + (3 - i);
		}
		yield return new WaitForSeconds (1);
		text_timer.text = "GO";
		yield return new WaitForSeconds (0.5f);
		is_game_start = true;
		PlayerPrefs.SetInt ("is_game_start", 1);
		text_timer.text = "";
	}

	void Update()
	{

	}

	public void setvalue()
	{
		// The row is the car and the column is no: with no 2, car 0 gets 1.1 and start delay 2.
		enemycar [0].value1 = start_value [0, no];
		enemycar [0].start_no = start_time [0, no];
		// Difficulty indexes the torque table, and an unset key reads as 0, which gives 200.
		enemycar [0].EngineTorque = enginetourque [PlayerPrefs.GetInt ("difficulty")];
		enemycar [1].value1 = start_value [1, no];
		enemycar [1].start_no = start_time [1, no];
		enemycar [1].EngineTorque = enginetourque [PlayerPrefs.GetInt ("difficulty")];
		enemycar [2].value1 = start_value [2, no];
		enemycar [2].start_no = start_time [2, no];
		enemycar [2].EngineTorque = enginetourque [PlayerPrefs.GetInt ("difficulty")];
		enemycar [3].value1 = start_value [3, no];
		enemycar [3].start_no = start_time [3, no];
		enemycar [3].EngineTorque = enginetourque [PlayerPrefs.GetInt ("difficulty")];
	}

}
