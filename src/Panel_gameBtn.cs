/*
 * Runs the in-game HUD. On Awake it picks an aspect-ratio class and moves the top-left and
 * top-right anchors to match, and its pause, resume and restart handlers set Time.timeScale and
 * flags on js_cSharp_ctrl. Four power-up signs share four display slots: an assign_posi_of_* call
 * claims the first free slot, parents the sign to that slot's anchor and records the slot in
 * last_posi_of_*, and the matching release_posi_of_* call frees that slot and hides the sign.
 * Reset_total clears all slots and signs at once, and the button handlers spend stored invincible
 * and fly-shoe items, saving counts per player in PlayerPrefs.
 */
using UnityEngine;

public class Panel_gameBtn : MonoBehaviour 
{
	// Use this for initialization
	
	public static Panel_gameBtn instance;
	
	public Transform top_left;
	public Transform top_right;
	public Panel_pause Panel_pause_script;
	
	public GameObject sign_of_Magnet;
	public GameObject sign_of_Sprint;
	public GameObject sign_of_JumpDouble;
	public GameObject sign_of_Multiply;
	
	
	/// <summary>
	/// Slot index (0 to 3) each sign last claimed, kept so its release call frees the same slot.
	/// </summary>
	public int last_posi_of_Magnet;
	public int last_posi_of_Sprint;
	public int last_posi_of_JumpDouble;
	public int last_posi_of_Multiply;
	
	/// <summary>
	/// Result of decide___phone_type; 999 means no ratio band matched.
	/// </summary>
	private int phone_type = 999;



	/// <summary>
	/// posi_index[i] is true while slot i is taken and item_show_position[i] is that slot's anchor,
	/// so both arrays need the same four entries.
	/// </summary>
	public bool[] posi_index = new bool[ 4 ];
	public Transform[] item_show_position = new Transform[ 4 ];
	

	/// <summary>
	/// Classifies width/height into five narrow bands, e.g. 1280x720 gives 1.777 → 1, 1024x600
	/// gives 1.706 → 2, 800x480 gives 1.666 → 3, 1280x800 gives 1.6 → 4, 960x640 gives 1.5 → 5;
	/// anything else, such as 4:3 or a portrait screen below 1, stays 999.
	/// </summary>
	int decide___phone_type( int Screen_width, int Screen_height )
	{
		int _phone_type = 999;
		
		float ratio = ((float)Screen_width / Screen_height);

		if( ratio >= 1.77f && ratio <= 1.78f )
		{
			_phone_type = 1;
		}
		else if( ratio >= 1.70f && ratio <= 1.71f )
		{
			_phone_type = 2;
		}
		else if( ratio >= 1.66f && ratio <= 1.67f )
		{
			_phone_type = 3;
		}
		else if( ratio >= 1.59f && ratio <= 1.61f )
		{
			_phone_type = 4;
		}
		else if( ratio >= 1.49f && ratio <= 1.51f )
		{
			_phone_type = 5;
		}		

		return _phone_type;

	}
	
	void Awake()
	{
		phone_type = decide___phone_type( Screen.width, Screen.height );
		
		// Only a matched type moves the anchors; type 999 leaves them where the scene placed them.
		switch( phone_type )
		{
			case 1:
				top_left.localPosition = new Vector3( -145f, 0f, 0f );
				top_right.localPosition = new Vector3(  97.8f, 0f, 0f );
				break;
			case 2:
				top_left.localPosition = new Vector3( -111.35f, 0f, 0f );
				top_right.localPosition = new Vector3(  73f, 0f, 0f );
				break;
			case 3:
				top_left.localPosition = new Vector3( -103.3f, 0f, 0f );
				top_right.localPosition = new Vector3(  62.2f, 0f, 0f );
				break;
			case 4:
				top_left.localPosition = new Vector3( -77.73f, 0f, 0f );
				top_right.localPosition = new Vector3(  29.8f, 0f, 0f );
				break;
			case 5:
				top_left.localPosition = new Vector3( -37.36f, 0f, 0f );
				top_right.localPosition = new Vector3(  -6.22f, 0f, 0f );
				break;				
			default:
				break;			
		}		
	}
	
	
	void Start () 
	{
		// The static instance is only set here, after this object's Awake has already placed the
		// anchors.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/*  --  --  --  --  用于管理 Panel_gameBtn 的动态 显示  --  --  --  --   */	
	void btn_pause()
	{		
		// Hides the HUD before the pause panel appears, then freezes the game.
		this.gameObject.SetActive( false );
		
		Panel_pause_script.contrl_show_on_enter();
		
		handle_pause();
	}
	
	void handle_pause()
	{
		// timeScale 0 stops scaled time, so Invoke timers and scene_ctrl_P's invincibility
		// countdown stall until handle_resume sets it back to 1.
		Time.timeScale = 0f;
		js_cSharp_ctrl.is_fingerInput = 2;
		
		js_cSharp_ctrl.tutorial_cur_Step = 999;/* 区别于 step_01 的 2 和 4 */
	}
	
	public void handle_continue_game()
	{
		this.gameObject.SetActive( true );
		 
		handle_resume();
	}
		
	void handle_resume()
	{
		Time.timeScale = 1f;
		js_cSharp_ctrl.is_fingerInput = 1;
		
		js_cSharp_ctrl.tutorial_cur_Step = 1111;/* 重置之 */
	}
	
	/// <summary>
	/// Same state as handle_resume but does not reactivate the HUD object; Panel_result uses it
	/// when restarting level 1.
	/// </summary>
	public void handle_LV_01_resume()
	{
		Time.timeScale = 1f;
		js_cSharp_ctrl.is_fingerInput = 1;
		
		js_cSharp_ctrl.tutorial_cur_Step = 1111;/* 重置之 */
	}
	 
	
	
	/*  --  --  --  --  handle btn group  --  --  --  --   */
	public void handle_restart_game()
	{				
		// Reactivates the HUD and sets btn_reponse_val to 1; the time scale is not touched here.
		this.gameObject.SetActive( true );
		
		js_cSharp_ctrl.btn_reponse_val = 1;
	}		
	

		
	public void handle_restart_game_LV_01()
	{				
		// Level-1 variant: only sets btn_reponse_val, leaving the HUD's active state as it is.
		js_cSharp_ctrl.btn_reponse_val = 1;
	}	
	
	
	public void contrl_show_on_enter()
	{
		/* 用于复原 那些 曾经 当场的 “不能正常显示之物” */
		this.gameObject.SetActiveRecursively( true );
		
		// SetActiveRecursively also turns on the four signs, so Reset_total must come after it to
		// hide them and free every slot.
		Reset_total();
	}
	
	
	public void hide_Panel_gameBtn()
	{
		this.gameObject.SetActive( false );
	}	
	
	/*  --  --  --  --  动态分配显示位置  --  --  --  --   */
	void reset_posi_show()
	{
		// Frees all four slots; the last_posi_of_* values keep their old numbers.
		for( int i = 0; i < posi_index.Length; ++i )
		{
			posi_index[ i ] = false;
		}
		
		sign_of_Magnet.SetActive( false );
		sign_of_Sprint.SetActive( false );
		sign_of_JumpDouble.SetActive( false );
		sign_of_Multiply.SetActive( false );
	}
	
	/// <summary>
	/// Claims and returns the lowest free slot, e.g. with slots 0 and 1 taken it marks and returns
	/// 2. With all four taken it returns 0 without marking anything, so the sign is drawn on slot 0
	/// alongside its current occupant.
	/// </summary>
	public int deicde_show_position()
	{
		for( int i = 0; i < posi_index.Length; ++i )
		{
			if( posi_index[ i ] == false )
			{
				posi_index[ i ] = true;
				
				return i;
			}
		}
		
		return 0;
	}
	
	public void release_position( int _posi_index )
	{
		// Indexes posi_index directly, so the argument must be 0 to 3.
		posi_index[ _posi_index ] = false;
	}
	
	/*  --  --  --  --  magnet  control  --  --  --  --   */
	public void assign_posi_of_Magnet()
	{			
		// A sign already showing keeps its slot; without this check a repeated trigger would claim
		// a second slot and overwrite last_posi_of_Magnet, leaving the first slot marked taken.
		if( sign_of_Magnet.activeSelf == true )
		{
			return;
		}
		
		last_posi_of_Magnet = deicde_show_position();
		put_thing_to_Position( sign_of_Magnet, last_posi_of_Magnet );
	}			
	
	/*  --  --  --  --  sprint/invincible  control  --  --  --  --   */
	public void assign_posi_of_Sprint()
	{			
		if( sign_of_Sprint.activeSelf == true )
		{
			return;
		}
		
		last_posi_of_Sprint = deicde_show_position();
		put_thing_to_Position( sign_of_Sprint, last_posi_of_Sprint );
	}	
	
	/*  --  --  --  --  jump_double  control --  --  --  --   */
	public void assign_posi_of_JumpDouble()
	{
		if( sign_of_JumpDouble.activeSelf == true )
		{
			return;
		}
		
		last_posi_of_JumpDouble = deicde_show_position();
		put_thing_to_Position( sign_of_JumpDouble, last_posi_of_JumpDouble );
	}		
	
	
	/*  --  --  --  --  multiply  control   --  --  --  --   */
	public void assign_posi_of_Multiply()
	{
		if( sign_of_Multiply.activeSelf == true )
		{
			return;
		}
		
		last_posi_of_Multiply = deicde_show_position();
		put_thing_to_Position( sign_of_Multiply, last_posi_of_Multiply );
	}
		

	void put_thing_to_Position( GameObject obj, int _posi_index )
	{
		// Turns the sign and its children on, then shifts the 0-based slot to the 1-based cases:
		// slot 2 becomes case 3 and item_show_position[2]. Reparenting with a zero local position
		// centers the sign on that anchor, and an index outside 0 to 3 matches no case, leaving
		// the sign active where it was.
		obj.SetActiveRecursively( true );
		
		++_posi_index;			
		switch( _posi_index )
		{
			case 1:
				obj.transform.parent = item_show_position[ 0 ];
				obj.transform.localPosition = new Vector3( 0f, 0f, 0f );
				break;			
			case 2:
				obj.transform.parent = item_show_position[ 1 ];
				obj.transform.localPosition = new Vector3( 0f, 0f, 0f );
				break;				
			case 3:
				obj.transform.parent = item_show_position[ 2 ];
				obj.transform.localPosition = new Vector3( 0f, 0f, 0f );
				break;
			case 4:
				obj.transform.parent = item_show_position[ 3 ];
				obj.transform.localPosition = new Vector3( 0f, 0f, 0f );
				break;
		}	
	}
	
			
	/*  --  --  --  --  release for UnityScript  --  --  --  --   */
	public void release_posi_of_Magnet()
	{
		// Frees the slot recorded by the last assign call, then hides the sign; this frees that
		// slot even when the sign was already hidden.
		release_position( last_posi_of_Magnet );
		
		sign_of_Magnet.SetActive( false );
	}
	public void release_posi_of_Sprint()
	{
		release_position( last_posi_of_Sprint );
		
		sign_of_Sprint.SetActive( false );
	}
	public void release_posi_of_JumpDouble()
	{
		release_position( last_posi_of_JumpDouble );
		
		sign_of_JumpDouble.SetActive( false );
	}
	public void release_posi_of_Multiply()
	{
		release_position( last_posi_of_Multiply );
		
		sign_of_Multiply.SetActive( false );
	}
	
	
	/*  --  --  --  --  in-game 中 每一次重唤时 （单个或全部Panel） 都是会消隐自身的。  --  --  --  --   */
	public void Reset_total()
	{
		reset_posi_show();
	}
	

	
	/*  --  --  --  --  control for btn_invincible  --  --  --  --   */
	void btn_invincible()
	{		
		// Checked before spending, so a press during an active invincibility costs nothing.
		if( scene_ctrl_P.instance.can_fire_invinble() == false )
		{
			return;
		}
		
		if( total_all.your_invincible_Sum > 0)
		{
			--total_all.your_invincible_Sum;
			// The key is the saved playerLoginName plus a suffix, so item counts are stored per
			// player; Save writes immediately.
			PlayerPrefs.SetInt( PlayerPrefs.GetString( "playerLoginName", string.Empty ) + "_your_invincible_Sum", total_all.your_invincible_Sum );
			PlayerPrefs.Save();
			
			handle_fire__invincible();
		}
	}
	
	void handle_fire__invincible()
	{
		// Six seconds of invincibility; scene_ctrl_P also claims a slot for the Sprint sign during
		// the countdown.
		scene_ctrl_P.instance.fire_invincible( 6f );
	}
	
	
	/*  --  --  --  --  control for btn_flyShoe  --  --  --  --   */
	void btn_fly_shoe()
	{
		if( total_all.your_fly_Sum > 0)
		{
			--total_all.your_fly_Sum;
			PlayerPrefs.SetInt( PlayerPrefs.GetString( "playerLoginName", string.Empty ) + "_your_fly_Sum", total_all.your_fly_Sum );
			PlayerPrefs.Save();
			
			handle_fire__fly_shoe();
		}
	}	
	
	void handle_fire__fly_shoe()
	{
		js_cSharp_ctrl.is_need_explode = true;
		
		// Invoke runs on scaled time, so if time is frozen within the half second the flag stays
		// true until time runs again.
		Invoke( "reset_explode", 0.5f );
	}
	
	void reset_explode()
	{
		js_cSharp_ctrl.is_need_explode = false;
	}
}
