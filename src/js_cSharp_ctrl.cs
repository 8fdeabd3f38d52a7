/*
 * Holds game state in static fields that any code can read or set without an instance; Start and
 * Update are empty, so the component does no work of its own.
 */
using UnityEngine;

public class js_cSharp_ctrl : MonoBehaviour
{
	/// <summary>
	/// Static fields keep their values across scene loads, and fields without an initializer start
	/// at false or zero.
	/// </summary>
	public static bool is_ending_game = false;
	public static bool is_being_tutorial;
	public static bool is_being_invincible = false;
	
	public static int tutorial_cur_Step;
	public static int is_done_step_02_val = 0;
	public static int last_SceneLoad_val;
	
	public static int is_LVchoose;
	
	public static int is_fingerInput;
	public static int state_val;
	
	public static int cur_Score;

	public static int your_highscore;
	public static bool is_need_explode;
	
	public static int btn_reponse_val;
	
	public static int game_result_val = 0;
	public static int game_highScore_val;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
