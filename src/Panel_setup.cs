/*
 * Runs the settings panel. It records in the static enter_type whether it was opened from the main
 * menu (1) or the pause menu (2), shows the music on/off sign from total_all.sound_Volume_type,
 * and toggles all sound through total_all. The return button reopens whichever panel it came from,
 * so callers must pass the right entry type.
 */
using UnityEngine;

public class Panel_setup : MonoBehaviour 
{
	// Use this for initialization
	
	public GameObject open_sign_obj;
	public GameObject close_sign_obj;
	
	public GameObject Panel_mainMenu_obj;
	public GameObject Panel_pause_obj;
	
	public GameObject big_back_obj;
	
	/// <summary>
	/// Static, so the value outlives the panel being hidden; any value other than 1 or 2 makes
	/// handle_btn_return do nothing.
	/// </summary>
	public static int enter_type = 1;//0：default; 1:from mainMenu; 2:from pause


	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
		
	/*  --  --  --  --  用于管理 Panel_setup 的动态 显示  --  --  --  --   */
	public void contrl_show_on_enter( int _enter_type )
	{
		enter_type = _enter_type;
		
		this.gameObject.SetActiveRecursively( true );
		
		decide_1st_batch();		
		decide_2nd_batch();
	}
	
	void decide_1st_batch()
	{
		// Type 4 counts as sound on; every other value shows the closed sign.
		if( total_all.sound_Volume_type == 4)
		{
			open_sign_obj.SetActive( true );
			close_sign_obj.SetActive( false );					
		}
		else
		{
			open_sign_obj.SetActive( false );
			close_sign_obj.SetActive( true );
		}	
	}
	
	
	
	/*  --  --  --  --  handle  btn group  --  --  --  --   */
	void btn_toggle_music()
	{
		// Turning off sets type 1 and volume 0; turning on sets type 4, full volume and restarts
		// the background music.
		if( total_all.sound_Volume_type == 4 )
		{
			total_all.sound_Volume_type = 1;
			
			total_all.instance.control_All_sound( 0f );
		}
		else
		{
			total_all.sound_Volume_type = 4;
			
			total_all.instance.control_All_sound( 1f );
			total_all.instance.reset__back_music();
		}
		
		decide_1st_batch();
	}
	
	
	void btn_return()
	{
		handle_btn_return();
	}
	
	void handle_btn_return()
	{
		if( enter_type == 1 )
		{
			this.gameObject.SetActive( false );
			Panel_mainMenu_obj.SetActive( true );			
		}
		else if( enter_type == 2 )
		{
			this.gameObject.SetActive( false );
			Panel_pause_obj.SetActive( true );
		}
	}
	
	/*  --  --  --  --  动态刷新 位置  --  --  --  --   */
	void decide_2nd_batch()
	{
		// The big backdrop appears only when entered from the main menu; from pause it stays off.
		if( enter_type == 1 )
		{
			big_back_obj.SetActive( true );
		}
		else
		{
			big_back_obj.SetActive( false );
		}
	}
}
