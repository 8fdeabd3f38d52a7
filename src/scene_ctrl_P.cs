/*
 * Sets up each game scene and runs invincibility. On Start it resets the static flags and
 * js_cSharp_ctrl state, taking the tutorial path for level 1. fire_invincible sets the flags,
 * shows the Sprint sign through Panel_gameBtn and restarts a countdown coroutine that clears the
 * flags and releases the sign when time_invincible reaches zero.
 */
using UnityEngine;
using System.Collections;

public class scene_ctrl_P : MonoBehaviour 
{
	// Use this for initialization
	
	public static scene_ctrl_P instance = null;
	
	/// <summary>
	/// Static, so values outlive a scene; Start resets them each time.
	/// </summary>
	public static bool is_being_pause;
	
	public static float time_invincible;
	public static bool is_being_invincible;
	

	void Start () 
	{
		instance = this;		
			
		if( js_cSharp_ctrl.last_SceneLoad_val == 1 )
		{
			total_all.instance.handle_enter_into_game_Tutorial();
			
			handle_for_start_Tutorial();
		}
		else
		{
			total_all.instance.handle_enter_into_game();
			
			handle_for_start();
			// Overrides the 0 written by handle_for_start, so non-tutorial levels leave Start at
			// step 1111.
			js_cSharp_ctrl.tutorial_cur_Step = 1111;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{		
	}
	
	void handle_for_start()
	{
		/*  --  恢复 invincible 道具的 时间  --  */
		time_invincible = 0f;
		is_being_invincible = false;
		js_cSharp_ctrl.is_being_invincible = false;
			
		js_cSharp_ctrl.is_ending_game = false;
		
		js_cSharp_ctrl.is_being_tutorial = false;
		js_cSharp_ctrl.tutorial_cur_Step = 0;
		
		is_being_pause = false;
		Time.timeScale = 1f;
	}	
	void handle_for_start_Tutorial()
	{
		/*  --  恢复 invincible 道具的 时间  --  */
		time_invincible = 0f;
		is_being_invincible = false;
		js_cSharp_ctrl.is_being_invincible = false;
			
		js_cSharp_ctrl.is_ending_game = false;
		
		js_cSharp_ctrl.is_being_tutorial = true;
		js_cSharp_ctrl.tutorial_cur_Step = 0;
		
		is_being_pause = false;
		Time.timeScale = 1f;
	}
	
	
	/*  --  Invincible  控制机制  --  */
	public bool can_fire_invinble()
	{
		if( is_being_invincible == true )
		{
			return false;
		}

		return true;
	}
	public void fire_invincible( float time )
	{		
		// Stopping by name works because the coroutine is started by name; firing again during
		// invincibility restarts the countdown at the full time instead of running two.
		StopCoroutine( "Cancle_invincible" );
		
		is_being_invincible = true;
		js_cSharp_ctrl.is_being_invincible = true;
		
		time_invincible = time;
		
		// If the sign is already showing, it keeps its current slot.
		Panel_gameBtn.instance.assign_posi_of_Sprint();
		
		StartCoroutine( "Cancle_invincible" );		
	}	
	IEnumerator Cancle_invincible()
	{		
		while( time_invincible > 0f )
		{
			// Counts down only at normal speed or faster, so a pause (timeScale 0) or any slower
			// speed holds the timer; 6 seconds at 60 fps takes about 360 frames.
			if( Time.timeScale >= 1f )
			{
				time_invincible -= Time.deltaTime;
			}
			
			// Waits one frame per pass.
			yield return 0;
		}
		
		Panel_gameBtn.instance.release_posi_of_Sprint();
		
		is_being_invincible = false;
		js_cSharp_ctrl.is_being_invincible = false;
	}
}
