/*
 * Drives the main-menu panel. Its buttons hide it and hand over to level selection through
 * total_all, to the shop panel, or to the setup panel opened with entry type 1 so that setup's
 * return button comes back here; others open a more-games screen through CmBillingAndroid or quit
 * the app.
 */
using UnityEngine;

public class Panel_mainScreen : MonoBehaviour 
{
	// Use this for initialization
	
	public static Panel_mainScreen instance;
	
	public Panel_loading Panel_loading_script;
	public GameObject Panel_shop_obj;
	public Panel_setup Panel_setup_script;


	void Start () 
	{
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{		
	}
	
		
	/*  --  --  --  --  用于管理 Panel_mainScreen 的动态 显示  --  --  --  --   */
	public void contrl_show_on_enter()
	{
		this.gameObject.SetActiveRecursively( true );
	}
	
	/*  --  --  --  --  handle btn group  --  --  --  --   */
	void btn_startGame()
	{
		handle_for_btn_startGame();
	}	
	
	void handle_for_btn_startGame()
	{
		this.gameObject.SetActive( false );
		
		total_all.instance.enter_Lv_choose();
	}	
	
	void btn_shop()
	{
		handle_for_btn_shop();
	}
	
	void handle_for_btn_shop()
	{
		Panel_shop_obj.SetActive( true );
		// The shop object is switched on before its script is called and this panel is hidden
		// last; the shop's own show call rechecks whether the one-time gold button stays hidden.
		Panel_shop_obj.GetComponent< Panel_shop >().contrl_show_on_enter();
		
		this.gameObject.SetActive( false );
	}
	

	
	void btn_setup()
	{
		handle_for_btn_setup();
	}
	
	void handle_for_btn_setup()
	{
		this.gameObject.SetActive( false );
		
		// 1 tells Panel_setup it was opened from the main menu, which selects the backdrop and the
		// return target.
		Panel_setup_script.contrl_show_on_enter( 1 );
	}
	
	
	void btn_moregame()
	{
		CmBillingAndroid.Instance.ShowMoreGames();
	}
	
	
	void btn_quit()
	{
		Application.Quit();
	}	
}
