/*
 * Steps through the two-part tutorial. Step 1's button hides the panel, restores time, marks step
 * 2 and schedules the step-3 prompt through total_all. Step 3 is not closed by its button but when
 * js_cSharp_ctrl.is_done_step_02_val turns nonzero: Update then closes the tutorial, marks step 4
 * and shows the tutorial HUD.
 */
using UnityEngine;

public class Panel_tutorial : MonoBehaviour 
{
	// Use this for initialization

	bool do_once_for_step_02;
	
	public GameObject total_step_01_obj;
	public GameObject total_step_02_obj;
	

	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{		
		auto_check_step_02 ();
	}
	
	void reset_do_once_for_step_02()
	{
		do_once_for_step_02 = false;
	}

	void auto_check_step_02()
	{
		// The one-second latch stops a value set again within that second from finishing the step
		// twice; the value is cleared after handling.
		if( js_cSharp_ctrl.is_done_step_02_val != 0 && do_once_for_step_02 == false )
		{
			do_once_for_step_02 = true;			
			Invoke("reset_do_once_for_step_02", 1f);
			
			handle_for_btn_step_02();
			
			js_cSharp_ctrl.is_done_step_02_val = 0;
		}
	}
	
		
	/*  --  --  --  --  用于管理 教程的动态 出来  --  --  --  --   */
	public void contrl_show_on_enter( int _step )
	{
		this.gameObject.SetActive( true );
		
		// Only steps 1 and 3 swap the groups; other values leave both as they were but still set
		// the step.
		if( _step == 1 )
		{
			total_step_01_obj.SetActive( true );
			total_step_02_obj.SetActive( false );
		}
		else if( _step == 3 )
		{
			total_step_01_obj.SetActive( false );
			total_step_02_obj.SetActive( true );
		}
		
		js_cSharp_ctrl.is_being_tutorial = true;
		js_cSharp_ctrl.tutorial_cur_Step = _step;
	}
	
	/*  --  --  --  --  控制 btn step_01  --  --  --  --   */
	void btn_step_01()
	{
		handle_for_btn_step_01();
	}
	
	void handle_for_btn_step_01()
	{
		this.gameObject.SetActive( false );
		Time.timeScale = 1f;
		js_cSharp_ctrl.tutorial_cur_Step = 2;
		
		// Invoke counts scaled time, so any freeze in between delays the second prompt past 14.5
		// seconds.
		Invoke( "show_tutorial_2_step", 14.5f );
	}		
	
	/*  --  --  --  --  控制 btn step_02  --  --  --  --   */
	void btn_step_02()
	{
		/* 不起作用 */
	}
	
	void handle_for_btn_step_02()
	{
		this.gameObject.SetActive( false );
		Time.timeScale = 1f;
		js_cSharp_ctrl.is_being_tutorial = false;
		js_cSharp_ctrl.tutorial_cur_Step = 4;
		
		total_all.instance.show__Panel_gameBtn_Tutorial();
	}	
	
	void show_tutorial_2_step()
	{
		total_all.instance.show_Panel_tutorial( 3 );
		Time.timeScale = 0f;
	}
}
