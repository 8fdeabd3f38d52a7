/*
 * Shows the level-select entries: those below the number of open levels are shown, the rest
 * hidden, and only the newest open level's Animator runs.
 */
using UnityEngine;

public class mainMenu_ctrl : MonoBehaviour 
{
	// Use this for initialization

	public GameObject[] all_levels;
	public Animator[] all_ani_levels;
	

	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
		
	/*  --  --  --  --  用于管理 mainMenu 的动态 出来  --  --  --  --   */
	public void contrl_show_on_enter( int _open_Lv )
	{		
		handle_1st_batch( _open_Lv );
		
		handle_2nd_batch( _open_Lv );
	}
	
	/// <summary>
	/// E.g. _open_Lv 3 shows entries 0 to 2 and hides the rest.
	/// </summary>
	void handle_1st_batch( int _open_Lv )
	{		
		for( int i = 0; i < all_levels.Length; ++i )
		{					
			if( i < _open_Lv )
			{
				all_levels[ i ].SetActive( true );
			}
			else
			{
				all_levels[ i ].SetActive( false );
			}
		}	
	}
	
	/// <summary>
	/// Loops over all_levels.Length, so all_ani_levels needs at least that many entries; with
	/// _open_Lv 0 no animator runs and timeScale is left alone.
	/// </summary>
	void handle_2nd_batch( int _open_Lv )
	{		
		for( int i = 0; i < all_levels.Length; ++i )
		{					
			if( i == ( _open_Lv -1 ) )
			{
				all_ani_levels[ i ].enabled = true;
				Time.timeScale = 1f;
			}
			else
			{
				all_ani_levels[ i ].enabled = false;
			}
		}
	}
}
