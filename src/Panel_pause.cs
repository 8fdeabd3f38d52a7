/*
 * Handles the pause menu's buttons: continue hands control back to Panel_gameBtn, restart picks
 * the level-1 or general restart path from js_cSharp_ctrl.last_SceneLoad_val, setup opens
 * Panel_setup with entry type 2, and main menu leaves through total_all and restores time.
 */
using UnityEngine;

public class Panel_pause : MonoBehaviour 
{
	// Use this for initialization
	
	public Panel_gameBtn Panel_gameBtn_script;
	public Panel_setup Panel_setup_script;
	
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/*  --  --  --  --  用于管理 Panel_pause 的动态 显示  --  --  --  --   */
	public void contrl_show_on_enter()
	{
		this.gameObject.SetActiveRecursively( true );
	}
	
	
	/*  --  --  --  --  handle btn group  --  --  --  --   */
	void btn_continue()
	{		
		this.gameObject.SetActive( false );
		
		Panel_gameBtn_script.handle_continue_game();
	}
	
	void btn_restart()
	{		
		this.gameObject.SetActive( false );
		
		// Level 1 takes a restart path that leaves the HUD hidden from the pause; other levels
		// reactivate it.
		if( js_cSharp_ctrl.last_SceneLoad_val == 1 )
		{
			Panel_gameBtn_script.handle_restart_game_LV_01();
		}
		else
		{
			Panel_gameBtn_script.handle_restart_game();
		}
	}
	
	void btn_setup()
	{
		handle_btn_setup();
	}
	
	void handle_btn_setup()
	{
		this.gameObject.SetActive( false );
		
		Panel_setup_script.contrl_show_on_enter( 2 );
	}	
	
	void btn_mainMenu()
	{
		handle_btn_mainMenu();
	}	
	
	void handle_btn_mainMenu()
	{
		this.gameObject.SetActive( false );
		
		total_all.instance.handle_back_to_MainScreen_02();
		
		// Pausing left timeScale at 0, so it is restored here when leaving for the main menu.
		Time.timeScale = 1f;
	}	
}
