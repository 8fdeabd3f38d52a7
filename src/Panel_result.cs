/*
 * Shows the end-of-level result: it writes the current and best scores to labels, chooses the win
 * or fail group, and after a win may unlock the next level in total_all, saving it per player. Its
 * buttons return to the main screen, restart the level or go to the next one; the last two hide
 * this panel, restore the HUD through Panel_gameBtn, clear its power-up signs and set
 * js_cSharp_ctrl.btn_reponse_val to 1 or 2.
 */
using UnityEngine;

public class Panel_result : MonoBehaviour 
{
	// Use this for initialization
	public static Panel_result instance;
	
	public Panel_gameBtn Panel_gameBtn_script;
	
	public GameObject total_fail;
	public GameObject total_win;
	
	public UILabel ui_label_currentScore;
	public UILabel ui_label_bestScore;
	
	/// <summary>
	/// Number of the last level; finishing it never unlocks another and forces the fail group.
	/// </summary>
	int total_Lv_Num = 10;
	
	void Start () 
	{
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
			
	/*  --  --  --  --  用于管理 Panel_result 的动态 显示  --  --  --  --   */
	public void contrl_show_on_enter( int _currentScore )
	{
		this.gameObject.SetActiveRecursively( true );		
		
		decide_1st_batch( _currentScore );
	}
	
	public void contrl_show_on_enter_02( int _currentScore, int _type )
	{
		// Labels are filled first, before any level unlock below.
		contrl_show_on_enter( _currentScore );		
		
		decide_2nd_batch( _type );
	}
	
	void decide_2nd_batch( int _type )
	{
		// Unlocks only when the played level is the newest open one, e.g. your_OpenLv 3 with level
		// 3 won (_type 2) becomes 4; replaying level 2 changes nothing, and level 10 never raises
		// it.
		if( _type == 2 && total_all.your_OpenLv <= js_cSharp_ctrl.last_SceneLoad_val )
		{
			if( js_cSharp_ctrl.last_SceneLoad_val != total_Lv_Num )
			{
				++total_all.your_OpenLv;
				
				PlayerPrefs.SetInt( PlayerPrefs.GetString( "playerLoginName", string.Empty ) + "_your_OpenLv", total_all.your_OpenLv );
				PlayerPrefs.Save();	
			}			
		}
		
		if( _type == 1 )
		{
			total_fail.SetActive( true );
			total_win.SetActive( false );
		}
		else
		{
			total_fail.SetActive( false );
			total_win.SetActive( true );
		}
		
		// Runs last, so on the final level the fail group shows even after a win.
		if( js_cSharp_ctrl.last_SceneLoad_val == total_Lv_Num )
		{
			total_fail.SetActive( true );
			total_win.SetActive( false );
		}
	}	
	
	void decide_1st_batch( int _currentScore )
	{
		// Shows the stored best score as it is now; this method does not compare it with
		// _currentScore.
		ui_label_bestScore.text = "历史最好分数: " + total_all.your_highscore;
		ui_label_currentScore.text = "分数: " + _currentScore;
	}
	
	public void hide_Panel_result()
	{
		this.gameObject.SetActive( false );
	}

	/*  --  --  --  --  handle btn group  --  --  --  --   */
	
	
	void btn_return()
	{
		/* from total_all.cs */
		total_all.instance.handle_back_to_MainScreen();
		
		Time.timeScale = 1f;
	}
	
	void btn_restart()
	{	
		this.gameObject.SetActive( false );
		
		// Level 1 restores time without reactivating the HUD; other levels reactivate it through
		// handle_continue_game.
		if( js_cSharp_ctrl.last_SceneLoad_val == 1 )
		{
			Panel_gameBtn_script.handle_LV_01_resume();
		}
		else
		{
			Panel_gameBtn_script.handle_continue_game();
		}
		
		Panel_gameBtn_script.Reset_total();
		
		
		js_cSharp_ctrl.btn_reponse_val = 1;
	}	
	
	
	void btn_nextLv()
	{
		this.gameObject.SetActive( false );
		
		Panel_gameBtn_script.handle_continue_game();
		Panel_gameBtn.instance.Reset_total();		
		
		
		// 2 requests the next level, where restart uses 1.
		js_cSharp_ctrl.btn_reponse_val = 2;
		
		/* 因为是下一关，tutorial_Step 的值不应该修改 */
	}	
	
}
